// The start: plays the engine's part for one short run. It starts the time server stand-in, builds
// the scene as a scene file would, runs frames for three seconds of game time and quits, so the
// save is written. What it shows is what the scripts log.
using System.Threading;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		using(TimeServer timeServer = new TimeServer())
		{
			GameObject mainCamera = new GameObject("Main Camera");
			mainCamera.tag = "MainCamera";
			mainCamera.AddComponent<Camera>();
			CameraController cameraController = new GameObject("CameraController").AddComponent<CameraController>();
			cameraController.darkBorder = new GameObject("DarkBorder").AddComponent<tk2dSprite>();
			cameraController.whiteScreenPrefab = new GameObject("WhiteScreen").AddComponent<tk2dSprite>();

			StorePanel storePanel = new GameObject("StorePanel").AddComponent<StorePanel>();
			storePanel.heartsPriceText = new GameObject("HeartsPriceText").AddComponent<TextMesh>();
			new GameObject("HUD").AddComponent<HUD>().storePanel = storePanel.gameObject;

			new GameObject("PlayScene").AddComponent<PlaySceneController>();
			new GameObject("SecurityModel").AddComponent<SecurityModel>().timeServerURL = timeServer.url;
			new GameObject("SaveModel").AddComponent<SaveModel>();

			for(int frame = 0; frame < 90; ++frame)
			{
				Engine.RunFrame(1f / 30f);
				Thread.Sleep(10);
			}
			Debug.Log("Level " + (int)PlayerModel.instance.level + ", gold " + (int)PlayerModel.instance.gold +
				", synced to time server: " + SecurityModel.instance.IsSyncedToServer());
			Engine.SendApplicationMessage("OnApplicationQuit");
		}
	}
}
