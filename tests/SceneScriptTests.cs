/*
 * Drives scene MonoBehaviours frame by frame through the test engine. It covers the camera
 * controller's kill cam, shake and screen blind, the play scene's per-finger touch and mouse
 * records, and the portal gun's firing and charge lights. It also covers portals meeting walls,
 * bullet holes taking the blood colour, and a shader swap at start. Small builders make bare
 * GameObjects carrying only the components each script reads. Private state is reached by
 * subclassing or by reflection through Field, and public fields are set before the first RunFrames
 * lets the scripts start.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using Xunit;
using Pair = BulletHoleScript.BulletHoleBloodColorPair;

public class SceneScriptTests : EngineTest
{
	/// <summary>
	/// Subclass only to expose the controller's protected touch arrays; it is added in place of
	/// PlaySceneController, so the same update code fills them.
	/// </summary>
	class InputProbe : PlaySceneController
	{
		public Vector3[] began { get { return touchBeganPositions; } }
		public Vector3[] previous { get { return previousTouchPositions; } }
	}

	class Shot : MonoBehaviour
	{
		/// <summary>
		/// Static, so it must be cleared at the start of a test; every Shot that wakes adds itself,
		/// and Awake never runs on the inactive prefab.
		/// </summary>
		public static List<Shot> fired = new List<Shot>();

		void Awake()
		{
			fired.Add(this);
		}
	}

	/// <summary>
	/// Reads a private instance field declared on the owner's runtime type; with a wrong name
	/// GetField returns null and the call throws.
	/// </summary>
	static T Field<T>(object owner, string name)
	{
		return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
	}

	/// <summary>
	/// The MainCamera tag is what Camera.main looks up, so the controller finds this camera.
	/// </summary>
	static Camera MainCamera(Vector3 position)
	{
		GameObject go = new GameObject("Main Camera");
		go.tag = "MainCamera";
		go.transform.position = position;
		return go.AddComponent<Camera>();
	}

	/// <summary>
	/// Left inactive so it never runs as a live object; the controller works with copies of it, as
	/// the screen-blind test checks.
	/// </summary>
	static tk2dSprite Prefab()
	{
		GameObject go = new GameObject("Prefab");
		go.SetActive(false);
		return go.AddComponent<tk2dSprite>();
	}

	static GameObject Portal(Vector3 position)
	{
		GameObject go = new GameObject("Portal");
		go.transform.position = position;
		go.AddComponent<Rigidbody>();
		go.AddComponent<BoxCollider>();
		// The collider's ps link points at the weapon script on the same object, so collision
		// handling reaches it.
		go.AddComponent<PortalCollider>().ps = go.AddComponent<PortalWeaponScript>();
		return go;
	}

	/// <summary>
	/// The camera sits away from the head at (1, 0.5), so centring on the head shows as a move; a
	/// kill-cam chance of 1 makes every activation run, and one frame lets the controller start.
	/// </summary>
	static (Camera, CameraController, BodyPart) KillCamScene()
	{
		Camera cam = MainCamera(new Vector3(0.2f, 0.1f, -10f));
		CameraController cc = new GameObject("CameraController").AddComponent<CameraController>();
		cc.darkBorder = Prefab();
		cc.chanceOfKillCam = 1f;
		cc.zoomInSpeed = 0.5f;
		cc.zoomOutSpeed = 0.75f;
		cc.slowDownRate = 0.25f;
		GameObject head = new GameObject("Head");
		head.transform.position = new Vector3(1f, 0.5f, 0f);
		RunFrames(1);
		return (cam, cc, head.AddComponent<BodyPart>());
	}

	[Fact]
	public void KillCamZoomsInSlowedThenBackOutAtNormalSpeed()
	{
		(Camera cam, CameraController cc, BodyPart head) = KillCamScene();
		Vector3 rest = cam.transform.position;
		cc.ActivateKillCam(head);
		RunFrames(3);
		GameObject border = Field<GameObject>(cc, "focusBorder");
		// After three frames the zoom has gone from the default 5 to 3.5, time runs at the
		// slow-down rate, and the camera sits on the head while keeping its z of -10.
		Assert.Equal(3.5f, cam.orthographicSize, 3);
		Assert.Equal(0.25f, Time.timeScale);
		Assert.Equal(new Vector3(1f, 0.5f, -10f), cam.transform.position);
		Assert.True(border.activeSelf);
		Assert.NotNull(border.GetComponent<tk2dSprite>());
		// The border is a copy of darkBorder parented to the camera, so it follows the camera.
		Assert.Same(cam.transform, border.transform.parent);
		// One more frame ends the kill cam: normal time, the original position, and the border
		// destroyed, which Unity's == reports as null.
		RunFrames(1);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(rest, cam.transform.position);
		Assert.True(border == null);
		// The zoom then eases back to size 5 over the next ten frames.
		RunFrames(10);
		Assert.Equal(5f, cam.orthographicSize, 3);

		// A camera set in the inspector other than the main one ends its zoom too.
		GameObject other = new GameObject("Kill Cam");
		cc.camToMod = other.AddComponent<Camera>();
		cc.ActivateKillCam(head);
		RunFrames(4);
		// With camToMod set, only that camera zooms and the main camera's size stays at 5.
		Assert.Equal(1f, Time.timeScale);
		RunFrames(10);
		Assert.Equal(5f, cc.camToMod.orthographicSize, 3);
		Assert.Equal(5f, cam.orthographicSize);
	}

	[Fact]
	public void KillCamSkippedInMultiplayerAndDuringFinisher()
	{
		(Camera cam, CameraController cc, BodyPart head) = KillCamScene();
		// With two players the kill cam does nothing, and likewise for one player during a
		// finisher; no border is ever made.
		MultiplayerController.instance.playerCount = 2;
		cc.ActivateKillCam(head);
		RunFrames(3);
		Assert.Equal(5f, cam.orthographicSize);
		Assert.Equal(1f, Time.timeScale);
		MultiplayerController.instance.playerCount = 1;
		FinisherController.instance.isDoingFinisherSequence = true;
		cc.ActivateKillCam(head);
		RunFrames(3);
		Assert.Equal(5f, cam.orthographicSize);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(Field<GameObject>(cc, "focusBorder"));
	}

	[Fact]
	public void ShakeMovesCameraThenOverlappingShakesReturnToFirstRest()
	{
		Vector3 rest = new Vector3(3f, 2f, -10f);
		Camera cam = MainCamera(rest);
		CameraController cc = new GameObject("CameraController").AddComponent<CameraController>();
		RunFrames(1);
		// The camera is off its rest on each of the first three frames and back at rest three
		// frames later.
		cc.ShakeCamera(0.45f, 1f);
		for(int i = 0; i < 3; ++i)
		{
			Assert.NotEqual(rest, cam.transform.position);
			RunFrames(1);
		}
		RunFrames(3);
		Assert.Equal(rest, cam.transform.position);
		// The second shake starts two frames into the first; the camera still ends at the first
		// rest, not at the shaken position of the second call.
		cc.ShakeCamera(0.45f, 1f);
		RunFrames(2);
		cc.ShakeCamera(0.45f, 1f);
		RunFrames(3);
		Assert.NotEqual(rest, cam.transform.position);
		RunFrames(5);
		Assert.Equal(rest, cam.transform.position);
	}

	[Fact]
	public void ScreenBlindFadesWhiteCopyOverFadeTime()
	{
		MainCamera(Vector3.zero);
		CameraController cc = new GameObject("CameraController").AddComponent<CameraController>();
		cc.whiteScreenPrefab = Prefab();
		cc.fadeTime = 0.5f;
		// Frames of 0.01 s make the fade arithmetic exact: 25 frames is 0.25 s, half of fadeTime,
		// so alpha is 0.5, and after 0.55 s in all it is 0.
		RunFrames(1, 0.01f);
		cc.ScreenBlind();
		tk2dSprite white = Field<tk2dSprite>(cc, "whiteScreen");
		// The fade runs on a copy, not on the prefab.
		Assert.NotSame(cc.whiteScreenPrefab, white);
		Assert.Equal(Color.white, white.color);
		RunFrames(25, 0.01f);
		Assert.Equal(0.5f, white.color.a, 2);
		RunFrames(30, 0.01f);
		Assert.Equal(0f, white.color.a);

		// A blind during a running fade leaves the earlier white copy fading to the end.
		cc.ScreenBlind();
		tk2dSprite first = Field<tk2dSprite>(cc, "whiteScreen");
		RunFrames(25, 0.01f);
		cc.ScreenBlind();
		RunFrames(30, 0.01f);
		Assert.Equal(0f, first.color.a);
	}

	[Fact]
	public void TouchesAndMouseAreRecordedPerFingerSlot()
	{
		// Editor mode lets the controller read the mouse, which has its own slot at index
		// maxFingers, after the finger slots.
		Application.isEditor = true;
		InputProbe input = new GameObject("PlayScene").AddComponent<InputProbe>();
		int mouse = PlaySceneController.maxFingers;
		Input.mousePosition = new Vector3(3f, 4f, 0f);
		Input.mouseButtonDown = true;
		RunFrames(1);
		Assert.True(input.ENABLE_MOUSE);
		Assert.Equal(Input.mousePosition, input.began[mouse]);
		Assert.Equal(Input.mousePosition, input.previous[mouse]);
		Input.mouseButtonDown = false;
		// Once a touch appears, mouse input is turned off; fingerId 7 is recorded in slot 1, so
		// slots aren't indexed by fingerId.
		Input.touches = new[] { new Touch { fingerId = 7, position = new Vector2(1f, 2f), phase = TouchPhase.Began } };
		RunFrames(1);
		Assert.False(input.ENABLE_MOUSE);
		Assert.Equal(new Vector3(1f, 2f, 0f), input.began[1]);
		// A move updates the previous position but keeps the began one.
		Input.touches[0].phase = TouchPhase.Moved;
		Input.touches[0].position = new Vector2(5f, 6f);
		RunFrames(3);
		Assert.Equal(new Vector3(5f, 6f, 0f), input.previous[1]);
		Assert.Equal(new Vector3(1f, 2f, 0f), input.began[1]);
		// With touch disabled a new touch records nothing, so slot 2 stays zero.
		PlaySceneController.SetTouchEnabled(false);
		Input.touches = new[] { new Touch { fingerId = 2, position = new Vector2(8f, 8f), phase = TouchPhase.Began } };
		RunFrames(1);
		Assert.Equal(Vector3.zero, input.began[2]);
		PlaySceneController.SetGravity(0f);
		Assert.Equal(Vector3.zero, Physics.gravity);
	}

	[Fact]
	public void PortalGunFiresAndChargesWhileHeld()
	{
		Shot.fired.Clear();
		GameObject bullet = new GameObject("Bullet");
		bullet.SetActive(false);
		bullet.AddComponent<Shot>();
		GameObject gunObject = new GameObject("PortalGun");
		gunObject.SetActive(false);
		PortalWeaponManager gun = gunObject.AddComponent<PortalWeaponManager>();
		gun.bulletPrefab = bullet;
		// The large auto-fire cool-down keeps holding from firing again, so only the two Began
		// touches shoot.
		gun.coolDownInitialAutoFire = 100f;
		gun.chargingSound = new AudioClip();
		// Three charge lights; Lit reads which of them are active.
		gun.charges = new[] { new GameObject("C1"), new GameObject("C2"), new GameObject("C3") };
		gunObject.SetActive(true);
		Vector3 pos = new Vector3(1f, 2f, 0f);
		bool[] Lit() => Array.ConvertAll(gun.charges, c => c.activeSelf);
		// Each held frame is a quarter second followed by a Moved touch at the same point.
		void Hold(int frames)
		{
			for(int i = 0; i < frames; ++i)
			{
				Engine.RunFrame(0.25f);
				gun.TouchAction(null, 0, TouchType.Moved, pos);
			}
		}
		// A Began touch fires one bullet at the touch point.
		gun.TouchAction(null, 0, TouchType.Began, pos);
		Assert.Single(Shot.fired);
		Assert.Equal(pos, Shot.fired[0].transform.position);
		// While held, after 0.5 s the first light is on and the charging clip plays on an
		// AudioSource on the gun. At 1.5 s all three lights are on, at 2 s all go dark, and at 2.5
		// s the cycle starts again.
		Hold(2);
		Assert.Equal(new[] { true, false, false }, Lit());
		AudioSource audio = gunObject.GetComponent<AudioSource>();
		Assert.Same(gun.chargingSound, audio.clip);
		Assert.True(audio.isPlaying);
		Hold(4);
		Assert.Equal(new[] { true, true, true }, Lit());
		Hold(2);
		Assert.Equal(new[] { false, false, false }, Lit());
		Hold(2);
		Assert.Equal(new[] { true, false, false }, Lit());
		// A new Began touch clears the lights and fires the second bullet before charging
		// restarts.
		gun.TouchAction(null, 0, TouchType.Began, pos);
		Assert.Equal(new[] { false, false, false }, Lit());
		Hold(2);
		Assert.Equal(new[] { true, false, false }, Lit());
		Assert.Equal(2, Shot.fired.Count);
	}

	[Fact]
	public void PortalSnapsToWallOrIsRemoved()
	{
		GameObject wall = new GameObject("Wall");
		wall.tag = GHConst.TAG_WALL;
		// The wall's 4 by 2 box, centred on the origin, has its top face at y = 1.
		wall.AddComponent<BoxCollider>().size = new Vector3(4f, 2f, 1f);
		GameObject first = Portal(new Vector3(0.3f, 2.2f, 0f));
		RunFrames(1);
		// Hitting the wall snaps the portal onto that face, keeping its x, and freezes it as a
		// kinematic trigger.
		first.SendMessage("OnCollisionEnter", new Collision(wall));
		Assert.Equal(new Vector3(0.3f, 1f, 0f), first.transform.position);
		Assert.True(first.GetComponent<Rigidbody>().isKinematic);
		Assert.True(first.GetComponent<BoxCollider>().isTrigger);
		Assert.False(first == null);
		// A second portal landing 0.5 away on the same wall is destroyed, as is one hitting
		// anything not tagged as a wall.
		GameObject near = Portal(new Vector3(0.8f, 1.2f, 0f));
		near.SendMessage("OnCollisionEnter", new Collision(wall));
		Assert.True(near == null);
		GameObject stray = Portal(new Vector3(5f, 5f, 0f));
		GameObject crate = new GameObject("Crate");
		crate.AddComponent<BoxCollider>();
		stray.SendMessage("OnCollisionEnter", new Collision(crate));
		Assert.True(stray == null);
	}

	[Fact]
	public void BulletHoleTakesBloodColourOrIsRemoved()
	{
		// Each hole takes the colour of the pair whose bloodID matches the game's blood option,
		// and an x scale between 0.6 and 1.
		Color green = new Color(0f, 0.6f, 0f, 1f);
		BulletHoleScript Hole()
		{
			GameObject go = new GameObject("BulletHole");
			BulletHoleScript hole = go.AddComponent<BulletHoleScript>();
			hole.mySprite = go.AddComponent<tk2dSprite>();
			hole.pairs = new List<Pair>
			{
				new Pair { bloodID = BloodID.Red, holeColors = new[] { new Color(1f, 0f, 0f, 1f) } },
				new Pair { bloodID = BloodID.Green, holeColors = new[] { green } }
			};
			return hole;
		}
		GameModel.instance.optionBloodID = BloodID.Green;
		BulletHoleScript kept = Hole();
		RunFrames(1);
		Assert.Equal(green, kept.mySprite.color);
		Assert.InRange(kept.mySprite.scale.x, 0.6f, 1f);
		// Censored has no pair here, and that hole is destroyed on its first frame.
		GameModel.instance.optionBloodID = BloodID.Censored;
		GameObject removed = Hole().gameObject;
		RunFrames(1);
		Assert.True(removed == null);
	}

	[Fact]
	public void ShaderSwappedAtStart()
	{
		GameObject go = new GameObject("Mesh");
		MeshRenderer mesh = go.AddComponent<MeshRenderer>();
		// After Start, the renderer's material uses the shader named in newShaderName.
		go.AddComponent<ChangeShaderStartScript>().newShaderName = "Unlit/Transparent";
		RunFrames(1);
		Assert.Equal("Unlit/Transparent", mesh.material.shader.name);
	}
}
