/*
 * Checks the input, camera, effect and scene scripts by making a few named objects on the empty
 * scene that Scene's constructor leaves, driving Host.Frame or Host.Run while keys, mouse or
 * touches are held, then asserting on transforms, texts, played sounds and GUI draws. Host.Run(s)
 * runs round(s / 0.02) frames of 0.02 s each, so the timings below count in those steps.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class ControlMoveTests : Scene
	{
		/// <summary>
		/// Compares by the length of the difference vector, so all three axes share the one
		/// tolerance; a failure prints both vectors.
		/// </summary>
		static void Near(Vector3 expected, Vector3 actual, float within = 0.01f) => Assert.True((expected - actual).magnitude < within, expected + " vs " + actual);

		// Compares the turned axes.
		static void Turned(Quaternion expected, Transform t)
		{
			// Right and up together fix the rotation, and comparing axes avoids q and -q being the
			// same turn yet unequal quaternions.
			Near(expected * Vector3.right, t.right, 0.001f);
			Near(expected * Vector3.up, t.up, 0.001f);
		}

		// Altitude buttons move the player at speedALT, show the height, stop a step past each limit.
		[Fact]
		public void AltitudeButtonsMoveThePlayerWithinTheLimits()
		{
			// Starting at 50 puts the player midway between the limits 40 and 60 set below.
			GameObject player = Make("ShooterTankPowerFire", new Vector3(0, 50, 0));
			Altitude_Player alt = Make<Altitude_Player>("Alt");
			alt.txt = Make<Text>("Height");
			alt.MaxAltMojaz = 60;
			alt.MinAltMojaz = 40;
			alt.speedALT = 10;
			alt.UP_Altitude();
			// 25 frames at speedALT 10 move it 5 units, from 50 to 55.
			Host.Run(0.5f);
			Assert.Equal(55, player.transform.position.y, 3);
			Assert.Equal(player.transform.position.y.ToString(), alt.txt.text);
			Host.Run(2);
			// Unchecked, 2 more seconds would reach 75; the 0.21 allowance is one 0.2 step (10 ×
			// 0.02) past the limit.
			Assert.InRange(player.transform.position.y, 60, 60.21f);
			alt.Down_Altitude();
			Host.Run(3);
			// Three seconds down would fall 30 units, so only the lower limit, again with one
			// step's slack, stops it.
			Assert.InRange(player.transform.position.y, 39.79f, 40);
		}

		// WASD set the force, later checks winning; arrows pitch 10 degrees/s about z while held.
		[Fact]
		public void KeysSetTheForceAndPitchWhileHeld()
		{
			MoveJet jet = Make<MoveJet>("Jet");
			Input.PressKey(KeyCode.W);
			Input.PressKey(KeyCode.D);
			// With W and D both held, D's sideways force is expected to win.
			Host.Frame();
			ConstantForce force = jet.GetComponent<ConstantForce>();
			Assert.Equal(Vector3.right * 5, force.force);
			Input.ReleaseKey(KeyCode.D);
			Host.Frame();
			Assert.Equal(Vector3.forward * 5, force.force);
			Input.ReleaseKey(KeyCode.W);
			// After release the force keeps its last value instead of returning to zero, and the
			// rigidbody has gained forward speed.
			Host.Run(1);
			Assert.Equal(Vector3.forward * 5, force.force);
			Assert.True(jet.GetComponent<Rigidbody>().velocity.z > 0);

			// Both plane scripts answer the same arrow keys, so one set of asserts covers both.
			Transform[] planes = { Make<PlaneRotate>("P").transform, Make<PlaneRotateBySensor>("S").transform };
			Input.PressKey(KeyCode.DownArrow);
			// One second at 10 degrees/s gives 10 degrees; the released second checks the turn
			// stops.
			Host.Run(1);
			Input.ReleaseKey(KeyCode.DownArrow);
			Host.Run(1);
			Assert.All(planes, p => Turned(Quaternion.Euler(0, 0, 10), p));
			Input.PressKey(KeyCode.UpArrow);
			// Half a second of UpArrow takes back 5 of the 10 degrees.
			Host.Run(0.5f);
			Input.ReleaseKey(KeyCode.UpArrow);
			Host.Run(1);
			Assert.All(planes, p => Turned(Quaternion.Euler(0, 0, 5), p));
		}

		// Mouse moves turn the object; the camera pans x by offset/10, the wheel lifts y, z stays -30.
		[Fact]
		public void MouseTurnsAndPans()
		{
			Transform turned = Make<RotateByMouse>("Turned").transform;
			// The mouse is placed before the camera is made, so this position is the reference and
			// the first frame leaves the camera at its rest (0, 10, -30).
			Input.mousePosition = new Vector3(200, 50, 0);
			Transform cam = Make<MoveCamera>("Cam").transform;
			Host.Frame();
			Near(new Vector3(0, 10, -30), cam.position);
			// A 100-pixel move pans x by 100 / 10 = 10 and turns the other object 100 degrees
			// about y.
			Input.mousePosition = new Vector3(300, 50, 0);
			Host.Frame();
			Near(new Vector3(10, 10, -30), cam.position);
			Turned(Quaternion.Euler(0, 100, 0), turned);
			// A wheel delta of 5 lifts y from 10 to 15; the next 100-pixel move then pans x on to
			// 20.
			Input.mouseScrollDelta = new Vector2(0, 5);
			Host.Frame();
			Near(new Vector3(10, 15, -30), cam.position);
			Input.mousePosition = new Vector3(400, 50, 0);
			Host.Frame();
			Near(new Vector3(20, 15, -30), cam.position);
		}

		// The heli orbits at Speed degrees/s; CamAnim swaps the tank's camera for CameraAnim's.
		[Fact]
		public void HeliOrbitsAndCamAnimSwitchesCamera()
		{
			RotateHeliInLevel5 orbit = Make<RotateHeliInLevel5>("Orbiter");
			// The heli starts 10 units from the centre along +x.
			orbit.Which_Go_Orbit = Make("Heli", new Vector3(12, 3, 2));
			orbit.Charkhesh_Hule = Make("Centre", new Vector3(2, 3, 2));
			orbit.Speed = 90;
			// One second at 90 degrees/s is a quarter turn, taking the offset (10, 0, 0) to (0, 0,
			// -10), so (2, 3, -8).
			Host.Run(1);
			Near(new Vector3(2, 3, -8), orbit.Which_Go_Orbit.transform.position);

			Camera tankCam = Make<Camera>("TankCam");
			// Parenting under ShooterTankPowerFire is what makes this the tank's camera.
			tankCam.transform.parent = Make("ShooterTankPowerFire").transform;
			Camera anim = Make<Camera>("CameraAnim");
			anim.enabled = false;
			Make<CamAnim>("Switch");
			Host.Frame();
			Assert.False(tankCam.enabled);
			Assert.True(anim.enabled);
		}
	}

	public class ControlEffectTests : Scene
	{
		// CameraShake moves the camera around its rest for shakeDuration, then puts it back.
		[Fact]
		public void ShakeThenBackToRest()
		{
			Vector3 rest = new Vector3(1, 2, 3);
			CameraShake shake = Make<CameraShake>("Cam", rest);
			shake.shakeDuration = 0.5f;
			for (int i = 0; i < 20; i++)
			{
				Host.Frame();
				// All 20 frames (0.4 s) fall inside the 0.5 s shake: off rest by more than 1e-4,
				// yet within 0.7.
				Assert.InRange((shake.transform.position - rest).magnitude, 1e-4f, 0.7f);
			}
			// This reaches 0.6 s, past shakeDuration, so the position must equal rest exactly.
			Host.Run(0.2f);
			Assert.Equal(rest, shake.transform.position);
		}

		// The y offset starts at vib_speed, shrinking by 0.7 a step; then the rotation is restored.
		[Fact]
		public void VibrationDecaysThenRestoresTheRotation()
		{
			Quaternion start = Quaternion.Euler(0, 30, 0);
			VibrationCam vib = Make<VibrationCam>("Cam");
			vib.transform.localRotation = start;
			vib.do_vibration = true;
			// Records the change in the rotation's y component each frame, keeping distinct
			// nonzero values in order: 0.005, then × 0.7 = 0.0035, then × 0.7 = 0.00245.
			float[] steps = Enumerable.Range(0, 45).Select(i => { Host.Frame(); return vib.transform.localRotation.y - start.y; }).Where(o => o != 0).Distinct().ToArray();
			Assert.Equal(new[] { 0.005, 0.0035, 0.00245 }, steps.Take(3).Select(o => System.Math.Round(o, 5)));
			Host.Run(0.3f);
			Assert.Equal(start.y, vib.transform.localRotation.y);
			// vib_speed reads its starting 0.005 again after the decay.
			Assert.Equal(0.005f, vib.vib_speed);
		}

		// A bullet passing at offset: near or far sound at the player, or none; the mark for 4 s after a near pass.
		[Theory]
		[InlineData(2, "near")]
		[InlineData(10, "far")]
		[InlineData(16, null)]
		public void BulletFlyBy(float offset, string sound)
		{
			GameObject player = Make("Tank", new Vector3(0, 1, 0), "Player");
			// Moving +x at 20 units/s from x = -20, the bullet passes the player at about 1 s, its
			// nearest distance equal to offset.
			SoundOfBullet bullet = Make<SoundOfBullet>("Bullet", new Vector3(-20, 1, offset));
			bullet.gameObject.AddComponent<Rigidbody>().velocity = new Vector3(20, 0, 0);
			bullet.BulletSoundNear = new AudioClip { name = "near" };
			bullet.BulletSoundFar = new AudioClip { name = "far" };
			bullet.bulletOnWindow = new Texture2D(8, 8);
			Host.Run(1.1f);
			// So the near and far thresholds lie between 2 and 10 and between 10 and 16.
			Assert.Equal(sound == null ? new string[0] : new[] { sound }, AudioSource.played.Select(p => p.clip.name));
			Assert.All(AudioSource.played, p => Assert.Equal(player.transform.position, p.position));
			Assert.Equal(sound == "near", GUI.drawn.Any(d => d.image == bullet.bulletOnWindow));
			// At 4.9 s the near pass's mark, drawn from about 1 s, is still the only GUI draw; at
			// 5.1 s it is gone.
			Host.Run(3.8f);
			Assert.Equal(sound == "near", GUI.drawn.Count == 1);
			Host.Run(0.2f);
			Assert.Empty(GUI.drawn);
			// One pass plays its sound once, never again.
			Assert.Equal(sound == null ? 0 : 1, AudioSource.played.Count);
		}
	}

	public class ControlSceneTests : Scene
	{
		// Banner animator on after 2 s, image off after WaitSeconds; text types out; credits rise.
		[Fact]
		public void IntrosAndCredits()
		{
			WhichLevel banner = Make<Image>("Banner").gameObject.AddComponent<WhichLevel>();
			Animator animator = banner.gameObject.AddComponent<Animator>();
			animator.enabled = false;
			banner.WaitSeconds = 3;
			Text panel = Make<Text>("TextPanelMain");
			panel.text = "abc";
			Make<AutoType>("Typer").letterPause = 0.2f;
			ScrollSazandegan credits = Make<ScrollSazandegan>("Credits");
			credits.matnSazandegan = Make("Names", new Vector3(4, -100, 0));
			// The first frame types the first letter.
			Host.Frame();
			Assert.Equal("a", panel.text);
			// With letterPause 0.2, 0.32 s in shows two letters and 1.92 s all three.
			Host.Run(0.3f);
			Assert.Equal("ab", panel.text);
			Host.Run(1.6f);
			Assert.Equal("abc", panel.text);
			// At 1.92 s the animator is still off; at 2.12 s, past 2 s, it is on.
			Assert.False(animator.enabled);
			Host.Run(0.2f);
			Assert.True(animator.enabled && banner.GetComponent<Image>().enabled);
			Host.Run(1);
			// At 3.12 s, past WaitSeconds 3, the image is off and the credits have risen 20 × 3.12
			// from -100.
			Assert.False(banner.GetComponent<Image>().enabled);
			Assert.Equal(-100 + 20 * 3.12, credits.matnSazandegan.transform.position.y, 3);
		}

		// Touches listed left below Screen.width/2, right from it on, and counted.
		[Fact]
		public void TouchesListedAndCounted()
		{
			Text left = Make<Text>("textleft"), right = Make<Text>("textright"), center = Make<Text>("textcenter");
			Make<MultiTouchSj>("Touch");
			// (100, 50) lands left while (500, 60) and (400, 10) land right; each line prints one
			// decimal and ends in \r\n.
			Input.touches = new[] { new Vector2(100, 50), new Vector2(500, 60), new Vector2(400, 10) }.Select(p => new Touch { position = p }).ToArray();
			Host.Frame();
			Assert.Equal("(100.0, 50.0)\r\n", left.text);
			Assert.Equal("(500.0, 60.0)\r\n(400.0, 10.0)\r\n", right.text);
			Assert.Equal("3", center.text);
		}

		// A click on a collider spawns ten particles, on nothing none; mouse button 0 holds Shooting.
		[Fact]
		public void MouseClicksSpawnParticlesAndHoldShooting()
		{
			// Tagged MainCamera so Camera.main finds it, looking toward the box at the origin.
			Make<Camera>("Main", new Vector3(0, 0, -10), "MainCamera");
			Make<Collider>("Box");
			SelectByMouse select = Make<SelectByMouse>("Selector");
			select.particle = Host.Prefab("Spark");
			select.particle.tag = "Spark";
			ShootBullet shoot = Make<ShootBullet>("Gun");
			Input.mousePosition = new Vector3(400, 300, 0);
			Input.PressMouse(0);
			// The click at (400, 300) is expected to hit the box; the later click at (0, 0)
			// misses, so the count stays 10.
			Host.Frame();
			Assert.Equal(10, GameObject.FindGameObjectsWithTag("Spark").Length);
			Assert.True(shoot.Shooting);
			Host.Frame();
			Assert.True(shoot.Shooting);
			Input.ReleaseMouse(0);
			Input.mousePosition = Vector3.zero;
			Input.PressMouse(0);
			Host.Frame();
			Assert.Equal(10, GameObject.FindGameObjectsWithTag("Spark").Length);
			Input.ReleaseMouse(0);
			Host.Frame();
			// Shooting holds across frames while button 0 is down and clears after release.
			Assert.False(shoot.Shooting);
		}

		// The box buttons give leftbox and rightbox a random spin within 50, which they then turn by.
		[Fact]
		public void BoxButtonsSpinTheirBoxes()
		{
			rotation left = Make<rotation>("leftbox"), right = Make<rotation>("rightbox");
			Buttonleft buttons = Make<Buttonleft>("Buttons");
			buttons.RotateBoxLeft();
			Host.Run(1);
			// Only the left button was pressed, so the right box has not turned yet.
			Assert.Equal(Quaternion.identity, right.transform.rotation);
			buttons.RotateBoxRight();
			Host.Run(1);
			foreach (rotation box in new[] { left, right })
			{
				Assert.InRange(box.rotationDirection.magnitude, 1, 50);
				Assert.True(Quaternion.Angle(Quaternion.identity, box.transform.rotation) > 1);
			}
		}

		// isNeedTobreak detaches every link after the first, whatever the chain's length, and only once.
		[Theory]
		[InlineData(1)]
		[InlineData(2)]
		[InlineData(5)]
		public void RopeBreaksEveryLinkAfterTheFirstOnce(int links)
		{
			RopeRootSystem rope = Make<RopeRootSystem>("Rope");
			Transform[] chain = Enumerable.Range(0, links).Select(i => Make("Link" + i).transform).ToArray();
			foreach (Transform link in chain) link.parent = rope.transform;
			rope.isNeedTobreak = true;
			// One frame breaks the chain: the first link stays, all others lose their parent.
			Host.Frame();
			Assert.Equal(1, rope.transform.childCount);
			Assert.Same(chain[0], rope.transform.GetChild(0));
			Assert.All(chain.Skip(1), l => Assert.Null(l.parent));
			// A link added after the break stays, so the break happens once.
			Make("Late").transform.parent = rope.transform;
			Host.Frame();
			Assert.Equal(2, rope.transform.childCount);
		}

		// One smoke trail is spawned where the rocket starts.
		[Fact]
		public void SmokeTrailSpawnsOnceAtTheStart()
		{
			SmokeTrail rocket = Make<SmokeTrail>("Rocket", new Vector3(3, 4, 5));
			rocket.smokeTrailPrefab = Host.Prefab("Smoke").AddComponent<ParticleSystem>();
			rocket.smokeTrailPrefab.tag = "Smoke";
			Host.Frame();
			// Moving the rocket after its first frame and running on checks the trail neither
			// follows nor repeats.
			rocket.transform.position = new Vector3(30, 4, 5);
			Host.Run(0.5f);
			Assert.Equal(new Vector3(3, 4, 5), Assert.Single(GameObject.FindGameObjectsWithTag("Smoke")).transform.position);
		}
	}
}
