using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One class: the engine stand-in's scene, Screen and PlayerPrefs are shared statics.
public class Tests
{
	/// <summary>
	/// The safe area starts at the origin, so any inset shows only as a smaller width or height.
	/// </summary>
	static void SetScreen(int width, int height, float safeWidth, float safeHeight)
	{
		Screen.width = width;
		Screen.height = height;
		Screen.safeArea = new Rect(0, 0, safeWidth, safeHeight);
	}

	static void AssertRect(GameObject camera, float x, float y, float width, float height)
	{
		Rect rect = camera.GetComponent<Camera>().rect;
		// Values are compared within 1e-4 because fractions such as 0.9 are not exact as floats.
		Assert.Equal(new[] { x, y, width, height }, new[] { rect.x, rect.y, rect.width, rect.height }, (a, b) => System.Math.Abs(a - b) < 1e-4f);
	}

	[Fact]
	public void CameraSitsAboveBannerAndInsideSafeArea()
	{
		SetScreen(1000, 2000, 1000, 1900);
		CameraViewportAdapter.UpdateAllCameraBannerHeight(100);
		GameObject camera = Program.MakeCamera(null);
		GameObject backgroundCamera = Program.MakeCamera("BackgroundCamera");
		// Both cameras start above the banner, 100 / 2000 = 0.05, but only the ordinary camera
		// also loses the top inset of 100, so its height is 0.90 against 0.95.
		AssertRect(camera, 0, 0.05f, 1, 0.90f);
		AssertRect(backgroundCamera, 0, 0.05f, 1, 0.95f);

		// Side inset larger than the top one: it becomes the height cut, the top one the left margin.
		SetScreen(1000, 500, 900, 490);
		camera.SendMessage("LateUpdate");
		backgroundCamera.SendMessage("LateUpdate");
		AssertRect(camera, 0.02f, 0.2f, 0.9f, 0.75f);
		AssertRect(backgroundCamera, 0, 0.2f, 1, 0.8f);
	}

	[Fact]
	public void BannerHeightReachesExistingAndLaterAdapters()
	{
		SetScreen(1000, 2000, 1000, 2000);
		CameraViewportAdapter.UpdateAllCameraBannerHeight(0);
		GameObject existing = Program.MakeCamera(null);
		CameraViewportAdapter.UpdateAllCameraBannerHeight(200);
		// The new banner height takes effect only at the next LateUpdate; 200 / 2000 gives 0.1.
		AssertRect(existing, 0, 0, 1, 1);
		existing.SendMessage("LateUpdate");
		AssertRect(existing, 0, 0.1f, 1, 0.9f);
		AssertRect(Program.MakeCamera(null), 0, 0.1f, 1, 0.9f);
	}

	[Fact]
	public void EveryCanvasScalerMatchesHalfWidthHalfHeight()
	{
		CanvasScaler[] canvasScalers = { new GameObject().AddComponent<CanvasScaler>(), new GameObject().AddComponent<CanvasScaler>() };
		Program.MakeCamera(null).GetComponent<CameraViewportAdapter>().updateAllCanvasScaler();
		Assert.All(canvasScalers, canvasScaler => Assert.Equal(0.5f, canvasScaler.matchWidthOrHeight));
	}

	[Fact]
	public void SavedWorldsLoadBack()
	{
		int[][] worlds = { new[] { 1, 1, 0 }, new[] { 1, 0 } };
		NativeSave.CloudServicesSetData(new PlayerData { worldsUnlock = worlds });
		// Worlds are joined with ';' and the levels within a world with ','.
		Assert.Equal("1,1,0;1,0", PlayerPrefs.GetString("worldLevel"));
		Assert.Equal(worlds, NativeSave.CloudServicesGetData().worldsUnlock);
	}

	[Fact]
	public void EmptyOrUnparsableLevelLoadsAsZero()
	{
		// First launch: nothing saved yet.
		PlayerPrefs.SetString("playerdata", "");
		PlayerPrefs.SetString("worldLevel", "");
		Assert.Null(NativeSave.CloudServicesGetData());

		NativeSave.CloudServicesSetData(new PlayerData { worldsUnlock = new[] { new[] { 5, 5 }, new[] { 5, 5 } } });
		PlayerPrefs.SetString("worldLevel", "1,;x,1");
		// The empty level and "x" both load as 0, and the saved 5s do not appear, so the levels
		// are read from worldLevel.
		Assert.Equal(new[] { new[] { 1, 0 }, new[] { 0, 1 } }, NativeSave.CloudServicesGetData().worldsUnlock);
	}
}
