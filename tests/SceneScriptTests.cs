/*
 * Tests single scene scripts one at a time: helicopter and vehicle movement, a camera that turns
 * to face the helicopter, first-person keys, touch-to-mouse, water waves, the ammo text, the zoom
 * slider, and F9 screenshots. Each test adds one component to a new GameObject, sets the fields it
 * reads, and steps frames. It then checks transforms, material values, UI state or a file on disk.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

public class SceneScriptTests : Scene {

	/// <summary>
	/// Counts the OnMouseDown messages that TouchToMouse sends to the target's GameObject.
	/// </summary>
	class Receiver : MonoBehaviour {
		public int mouseDowns;

		void OnMouseDown() {
			mouseDowns++;
		}
	}

	[Fact]
	public void HelicopterFliesAlongItsLocalX() {
		HeliMovement heli = new GameObject("Helli").AddComponent<HeliMovement>();
		// A yaw of 90 turns local x toward world -z, so 2 s of flight reaching z -10 means 5 units
		// per second.
		heli.transform.eulerAngles = new Vector3(0f, 90f, 0f);
		Run(2f);
		Assert.Equal(-10f, heli.transform.position.z, 0.01f);
		Assert.Equal(0f, heli.transform.position.x, 0.01f);
	}

	[Fact]
	public void CameraKeepsFacingTheHelicopter() {
		CameraLook look = new GameObject("HeliCamera").AddComponent<CameraLook>();
		look.Helli = new GameObject("Helli");
		look.Helli.transform.position = new Vector3(10f, 10f, 0f);
		// A helicopter at (10, 10, 0) seen from the origin gives yaw 90 and pitch 315, which is 45
		// degrees upward; one at z -10 gives yaw 180.
		Engine.Step(Frame);
		Assert.Equal(new Vector3(315f, 90f, 0f).ToString(), look.transform.eulerAngles.ToString());
		look.Helli.transform.position = new Vector3(0f, 0f, -10f);
		Engine.Step(Frame);
		Assert.Equal(new Vector3(0f, 180f, 0f).ToString(), look.transform.eulerAngles.ToString());
	}

	[Fact]
	public void VehicleDrivesItsRouteTurningTowardEachLeg() {
		move vehicle = new GameObject("Vehicle").AddComponent<move>();
		vehicle.transform.position = new Vector3(100f, 0f, 100f);
		Run(1f);
		// One second from (100, 0, 100) ends at z 130: 30 units over 60 frames, or 0.5 per frame.
		Assert.Equal(new Vector3(100f, 0f, 130f), vehicle.transform.position);
		Assert.InRange(vehicle.transform.eulerAngles.y, 150f, 210f);
		// At z 152.5 the vehicle is expected to move 0.5 along +x in one frame; at (127.5, 0, 38)
		// it is expected to end 0.5 lower in x after three frames.
		vehicle.transform.position = new Vector3(100f, 0f, 152.5f);
		Engine.Step(Frame);
		Assert.Equal(new Vector3(100.5f, 0f, 152.5f), vehicle.transform.position);
		vehicle.transform.position = new Vector3(127.5f, 0f, 38f);
		Run(3 * Frame);
		Assert.Equal(new Vector3(127f, 0f, 38f), vehicle.transform.position);
	}

	[Fact]
	public void PressingWMovesFromThePositionBySpeed() {
		firstperson player = new GameObject("Player").AddComponent<firstperson>();
		player.speed = 6f;
		player.transform.position = new Vector3(5f, 5f, 5f);
		Engine.Step(Frame);
		// Without a key nothing moves; with W held for one frame, each axis grows by 0.1, which is
		// speed 6 times 1/60.
		Assert.Equal(new Vector3(5f, 5f, 5f), player.transform.position);
		Engine.Press("w");
		Engine.Step(Frame);
		Assert.Equal(new Vector3(5.1f, 5.1f, 5.1f).ToString(), player.transform.position.ToString());
	}

	[Fact]
	public void TouchBeganOverAColliderSendsOnMouseDown() {
		// The camera sits at the origin and the target at z 10, so the screen center (640, 360)
		// falls on the target.
		new GameObject("MainCamera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject target = new GameObject("Target");
		target.transform.position = new Vector3(0f, 0f, 10f);
		target.AddComponent<Collider>();
		Receiver receiver = target.AddComponent<Receiver>();
		new GameObject("Touch").AddComponent<TouchToMouse>();
		Vector2 center = new Vector2(640f, 360f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Moved, position = center } };
		Engine.Step(Frame);
		// A Moved touch sends nothing; only a Began touch over the target counts.
		Assert.Equal(0, receiver.mouseDowns);
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = center } };
		Engine.Step(Frame);
		Assert.Equal(1, receiver.mouseDowns);
		// A second finger begins over the target while the first, which the mouse follows, is held elsewhere.
		Input.mousePosition = new Vector3(100f, 100f, 0f);
		Input.touches = new[] { new Touch { phase = TouchPhase.Stationary, position = new Vector2(100f, 100f) }, new Touch { phase = TouchPhase.Began, position = center } };
		Engine.Step(Frame);
		Assert.Equal(2, receiver.mouseDowns);
		// A Began touch at (100, 100), off the target, adds nothing.
		Input.touches = new[] { new Touch { phase = TouchPhase.Began, position = new Vector2(100f, 100f) } };
		Engine.Step(Frame);
		Assert.Equal(2, receiver.mouseDowns);
	}

	[Fact]
	public void WaterWavesScrollWithTime() {
		WaterBasic water = new GameObject("Water").AddComponent<WaterBasic>();
		Engine.Step(Frame);
		// The component first runs a frame with no renderer, then a frame with a renderer but no
		// material.
		Renderer renderer = water.gameObject.AddComponent<Renderer>();
		Engine.Step(Frame);
		renderer.sharedMaterial = new Material();
		renderer.sharedMaterial.SetVector("WaveSpeed", new Vector4(20f, -10f, 2f, 0f));
		renderer.sharedMaterial.SetFloat("_WaveScale", 1.5f);
		Run(2f);
		Vector4 offset = renderer.sharedMaterial.GetVector("_WaveOffset");
		Assert.Equal(0.05f, offset.x, 0.001f);
		Assert.Equal(0.475f, offset.y, 0.001f);
		Assert.Equal(0.305f, offset.z, 0.001f);
		Assert.Equal(0f, offset.w);
	}

	[Fact]
	public void AmmoTextFollowsTheCurrentWeapon() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		Text ammo = Level.Hud(player).GetComponent<Text>();
		Engine.Step(Frame);
		// The starting weapon shows "12/60"; after the current weapon is swapped, the text follows
		// on the next frame.
		Assert.Equal("12/60", ammo.text);
		WeaponBehavior other = new GameObject("Weapon").AddComponent<WeaponBehavior>();
		other.bulletsLeft = 30;
		other.ammo = 90;
		player.GetComponent<PlayerWeapons>().CurrentWeaponBehaviorComponent = other;
		Engine.Step(Frame);
		Assert.Equal("30/90", ammo.text);
	}

	[Fact]
	public void ZoomSliderShowsWhileThePlayerIsZoomed() {
		FPSPlayer player = Level.Player(new Vector3(0f, 0f, 0f));
		Zoombtn zoom = new GameObject("ZoomButton").AddComponent<Zoombtn>();
		zoom.ZoomSlider = new GameObject("ZoomSlider");
		Engine.Step(Frame);
		// The zoom button finds the player on its first frame; the slider stays hidden until
		// zoomed is set.
		Assert.Same(player, zoom.inputcontrol);
		Assert.False(zoom.ZoomSlider.activeSelf);
		player.zoomed = true;
		Engine.Step(Frame);
		Assert.True(zoom.ZoomSlider.activeSelf);
	}

	[Fact]
	public void F9SavesAScreenshotNamedByTheTimeSinceLoad() {
		// The old folder is removed, so the check below can pass only for a file written in this
		// run; no frame runs after the press, so Time.timeSinceLevelLoad still matches the name
		// used.
		if (Directory.Exists("C:/screenshots/"))
			Directory.Delete("C:/screenshots/", true);
		new GameObject("Screenshots").AddComponent<CaptureScreenShot>();
		Run(0.5f);
		Engine.Press("f9");
		Engine.Step(Frame);
		Assert.True(File.Exists("C:/screenshots/filename" + Time.timeSinceLevelLoad));
	}
}
