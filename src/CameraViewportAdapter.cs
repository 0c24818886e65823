using UnityEngine;
using UnityEngine.UI;

// Script qui corrige le décalage dû à la bannière de pub
[ExecuteInEditMode]
[DisallowMultipleComponent]
[RequireComponent(typeof(Camera))]
public class CameraViewportAdapter : MonoBehaviour
{
    /// <summary>
    /// Height in screen pixels kept clear at the bottom for the banner; the viewport starts above
    /// it.
    /// </summary>
    [SerializeField]
    private float bannerHeight;

    private Camera myCamera;
    /// <summary>
    /// Shared value, so adapters that start later pick up the last banner height.
    /// </summary>
    public static float BANNERHEIGHT = 0;
    private float screenOthographiqueRatio = 0.005854801f;

    public float BannerHeight
    {
        get { return bannerHeight; }
        set { bannerHeight = value; }
    }

    public Camera Camera
    {
        get
        {
            if (myCamera == null)
            {
                myCamera = GetComponent<Camera>();
            }

            return myCamera;
        }
    }

    void Start()
    {
        BannerHeight = BANNERHEIGHT;
        // Applies the rect at once instead of waiting for the first LateUpdate.
        LateUpdate();
    }



    private void LateUpdate()
    {
        // Share of the screen left above the banner: a 1920 px tall screen with a 100 px banner
        // gives 1820/1920 ≈ 0.948, with a bottom offset of 100/1920 ≈ 0.052.
        float viewPortHeight = (Screen.height - bannerHeight) / Screen.height;
        float viewPortWidth = Screen.safeArea.width / Screen.width;
        float viewPortH = (Screen.height - Screen.safeArea.height) / Screen.height;
        float viewPortL = (Screen.width - Screen.safeArea.width) / Screen.width / 2f;
        // Keeps the larger safe-area inset in viewPortH, which is subtracted from the height, and
        // the smaller one as the left offset.
        if (viewPortL > viewPortH)
        {
            float viewPortTemp = viewPortH;
            viewPortH = viewPortL;
            viewPortL = viewPortTemp;
        }

        // Cameras tagged "BackgroundCamera" take the full width and ignore safe-area insets.
        if (Camera.tag != "BackgroundCamera")
        {
            Camera.rect = new Rect(viewPortL, bannerHeight / Screen.height, viewPortWidth, viewPortHeight - viewPortH);
        }
        else
        {
            Camera.rect = new Rect(0, bannerHeight / Screen.height, 1, viewPortHeight);
        }
    }

    public static void UpdateAllCameraBannerHeight(float _bannerHeight)
    {
        BANNERHEIGHT = _bannerHeight;
        var cameraViewportAdapters = FindObjectsOfType<CameraViewportAdapter>();
        foreach (var cameraViewportAdapter in cameraViewportAdapters)
        {
            // Only the field changes; each rect follows on that adapter's next LateUpdate.
            cameraViewportAdapter.BannerHeight = BANNERHEIGHT;
        }
    }

    public void updateAllCanvasScaler()
    {
        var canvasScalers = FindObjectsOfType<CanvasScaler>();
        foreach (var canvasScaler in canvasScalers)
        {
            // 0.5 weighs screen width and height equally when scaling.
            canvasScaler.matchWidthOrHeight = 0.5f;
        }
    }

}
