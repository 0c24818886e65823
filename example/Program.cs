// The start: plays the Unity engine's part for src/ (a screen, a scene, the Start and LateUpdate calls),
// then saves and loads a player's world levels through NativeSave.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

if (args.Length < 6)
{
	Console.WriteLine("usage: screenWidth screenHeight safeAreaWidth safeAreaHeight bannerHeight worldLevels (e.g. 1080 1920 1080 1800 150 \"1,1,0;1,0\")");
	return 1;
}

Screen.width = int.Parse(args[0]);
Screen.height = int.Parse(args[1]);
Screen.safeArea = new Rect(0, 0, float.Parse(args[2]), float.Parse(args[3]));

GameObject camera = MakeCamera(null);
CameraViewportAdapter.UpdateAllCameraBannerHeight(float.Parse(args[4]));
GameObject backgroundCamera = MakeCamera("BackgroundCamera");
camera.SendMessage("LateUpdate");
backgroundCamera.SendMessage("LateUpdate");
CanvasScaler canvasScaler = new GameObject().AddComponent<CanvasScaler>();
camera.GetComponent<CameraViewportAdapter>().updateAllCanvasScaler();
Console.WriteLine("camera rect: " + camera.GetComponent<Camera>().rect);
Console.WriteLine("background camera rect: " + backgroundCamera.GetComponent<Camera>().rect);
Console.WriteLine("canvas scaler matchWidthOrHeight: " + canvasScaler.matchWidthOrHeight);

PlayerData playerData = new PlayerData { worldsUnlock = args[5].Split(';').Select(world => world.Split(',').Select(int.Parse).ToArray()).ToArray() };
NativeSave.CloudServicesSetData(playerData);
Console.WriteLine("saved playerdata: " + PlayerPrefs.GetString("playerdata"));
Console.WriteLine("saved worldLevel: " + PlayerPrefs.GetString("worldLevel"));
Console.WriteLine("loaded worlds: " + NativeSave.serializeWorldLevel(NativeSave.CloudServicesGetData().worldsUnlock));
return 0;

public partial class Program
{
	// Also used by the tests, so they join cameras as the start does.
	public static GameObject MakeCamera(string tag)
	{
		GameObject camera = new GameObject { tag = tag };
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraViewportAdapter>();
		camera.SendMessage("Start");
		return camera;
	}
}
