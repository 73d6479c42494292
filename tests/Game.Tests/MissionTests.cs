/*
 * Xunit tests drive mission logic inside a simulated Unity scene. Make creates named objects,
 * optionally positioned and tagged. Host.Run advances game time and Host.Frame steps one frame.
 * Each test then reads component state, enabled flags and Application.loadedLevelName.
 * MissionScene supplies the shared lookups and the end-of-mission screen, whose three enabled
 * flags the timer and target tests read through Failed. The timer, target, enemy and ally classes
 * each build only the objects their components look up by name or tag, then step time and check
 * what those components changed.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public abstract class MissionScene : Scene
	{
		protected static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();
		protected static GameObject[] All(string tag) => GameObject.FindGameObjectsWithTag(tag);
		protected static GameObject Prefab(string name)
		{
			// The prefab is tagged with its own name so that All(name) counts the clones spawned
			// from it. Clones keep the prefab name plus "(Clone)", which the Boom lookup further
			// down relies on.
			GameObject p = Host.Prefab(name);
			p.tag = name;
			return p;
		}
		protected static void Box(GameObject go, float size, bool trigger)
		{
			// Size is the edge of a cube. A trigger box reports overlaps without blocking; a solid
			// one can be hit by contacts and by screen rays.
			Collider c = go.AddComponent<Collider>();
			c.size = Vector3.one * size;
			c.isTrigger = trigger;
		}
		protected static void EndScreen()
		{
			// Start state of the score screen: canvas hidden, Passed shown, Failed hidden. Failed
			// therefore reads false until the mission code flips all three.
			Make<Canvas>("Canvas_Emtiazat").enabled = false;
			Make<Image>("Passed_Mission");
			Make<Image>("Failed_Mission").enabled = false;
		}
		/// <summary>
		/// True only when the canvas and the Failed image are on and the Passed image is off. Any
		/// one flag out of place keeps it false, as in the passed-mission test where Passed stays
		/// on.
		/// </summary>
		protected static bool Failed => Get<Canvas>("Canvas_Emtiazat").enabled && Get<Image>("Failed_Mission").enabled && !Get<Image>("Passed_Mission").enabled;
		/// <summary>
		/// Requires an exact match with a look from the shooter's position toward the target's
		/// position, so a shot counts only if it left facing that target.
		/// </summary>
		protected static bool Aims(GameObject shot, GameObject from, GameObject at) =>
			shot.transform.rotation == Quaternion.LookRotation(at.transform.position - from.transform.position);
	}

	public class MissionTimerTests : MissionScene
	{
		Text text;

		/// <summary>
		/// The timer counts between 0 and MaxCount 5 and turns red below StartRedNumber 3. The
		/// half-second run leaves the text at its first value: 5 counting down, or 0 counting up.
		/// </summary>
		void Build(bool up)
		{
			EndScreen();
			Make<Canvas>("Hud", default, "Canvas");
			Make<PelvoroDrawRadar>("RadarShower").gameObject.AddComponent<TargetLock>();
			Make<JoystickCircle>("JoySickCirShower");
			text = Make<Text>("Timer");
			TimerDownCounter t = text.gameObject.AddComponent<TimerDownCounter>();
			t.Is_Count_UP = up;
			t.MaxCount = 5;
			t.StartRedNumber = 3;
			Host.Run(0.5f);
		}

		/// <summary>
		/// The four HUD behaviours the timer switches: all off after a failure, all on while the
		/// mission goes on.
		/// </summary>
		static bool[] Hud => new[] { Get<Canvas>("Hud").enabled, Get<PelvoroDrawRadar>("RadarShower").enabled, Get<TargetLock>("RadarShower").enabled, Get<JoystickCircle>("JoySickCirShower").enabled };

		[Fact]
		public void CountdownTurnsRedThenFailsTheMission()
		{
			// The shown value is MaxCount minus whole seconds elapsed. At 0.5 s it is 5; at 2.5 s
			// it is 3 and still black; at 3.5 s it is 2, red and size 45. Red therefore starts
			// below StartRedNumber.
			Build(false);
			Assert.Equal("5", text.text);
			Host.Run(2);
			Assert.Equal("3", text.text);
			Assert.True(text.color == Color.black);
			Host.Run(1);
			Assert.True(text.text == "2" && text.color == Color.red && text.fontSize == 45);
			Assert.False(Failed);
			// By 5.5 s the count has run out: the end screen shows failure and all four HUD
			// behaviours are off, yet the scene load waits. stages_UI loads by 7.5 s.
			Host.Run(2);
			Assert.True(Failed);
			Assert.DoesNotContain(true, Hud);
			Assert.Equal("", Application.loadedLevelName);
			Host.Run(2);
			Assert.Equal("stages_UI", Application.loadedLevelName);
		}

		// With the score screen up the countdown restarts from MaxCount.
		[Fact]
		public void APassedMissionNeverTimesOut()
		{
			Build(false);
			// Passed stays enabled, so Failed is still false while the canvas is up. The timer
			// must also switch the Failed image back off.
			Get<Canvas>("Canvas_Emtiazat").enabled = Get<Image>("Failed_Mission").enabled = true;
			Host.Run(10);
			Assert.Equal("5", text.text);
			Assert.False(Get<Image>("Failed_Mission").enabled);
			Assert.DoesNotContain(false, Hud);
			Assert.Equal("", Application.loadedLevelName);
		}

		[Fact]
		public void CountingUpStopsAtMaxCountAndNeverFails()
		{
			// Counting up starts at 0 and holds at 5 after ten seconds, with no wrap and no
			// failure.
			Build(true);
			Assert.Equal("0", text.text);
			Host.Run(10);
			Assert.Equal("5", text.text);
			Assert.DoesNotContain(false, Hud);
			Assert.False(Failed);
			Assert.Equal("", Application.loadedLevelName);
		}
	}

	public class MissionTargetTests : MissionScene
	{
		Targets_Dest player;

		void Build()
		{
			// The player starts at z -100, outside every zone. The Rigidbody and solid box let it
			// register trigger contacts, and an empty Maghsadan gives no target list.
			player = Make<Targets_Dest>("Player", new Vector3(0, 0, -100));
			player.gameObject.AddComponent<Rigidbody>();
			Box(player.gameObject, 1, false);
			player.missile_explosion_effect = Prefab("Boom");
			player.Maghsadan = new Transform[0];
		}

		/// <summary>
		/// A 4-unit trigger zone with the name the player code looks for, centred at x on the line
		/// the player walks.
		/// </summary>
		static Transform Zone(string name, float x)
		{
			GameObject z = Make(name, new Vector3(x, 0, 0));
			Box(z, 4, true);
			return z.transform;
		}

		/// <summary>
		/// Teleports the player and runs one frame, so the trigger calls for that spot happen
		/// before the next assert.
		/// </summary>
		void Go(float x)
		{
			player.transform.position = new Vector3(x, 0, 0);
			Host.Frame();
		}

		[Fact]
		public void PointFlagsThenTheMineFieldFailsTheMission()
		{
			Build();
			EndScreen();
			Zone("PointA_Stg100", 0);
			Zone("Point_RadarONStg100", 20);
			Zone("meidane_Min", 40);
			Go(0);
			Assert.True(player.EnterPointA);
			Assert.False(player.EnterRadarEnableCollider);
			Go(20);
			Assert.True(player.EnterRadarEnableCollider);
			// Two frames inside the mine field and then leaving still give exactly one Boom,
			// placed at x 40.
			Go(40);
			Go(40);
			Go(100);
			Assert.Single(All("Boom"));
			Assert.True(GameObject.Find("Boom(Clone)").transform.position == new Vector3(40, 0, 0));
			// Failure shows between 1.5 s and 2.5 s after the player leaves, and the Stages_UI
			// load follows within 3 s more.
			Host.Run(1.5f);
			Assert.False(Failed);
			Host.Run(1);
			Assert.True(Failed);
			Assert.Equal("", Application.loadedLevelName);
			Host.Run(3);
			Assert.Equal("Stages_UI", Application.loadedLevelName);
		}

		[Fact]
		public void OnlyTheLastTargetEndsTheStageAndPointAClearsWhenGone()
		{
			Build();
			Transform a = Zone("PointA_Stg100", 0);
			// Targets are visited in order. Reaching the ones at 20 and 40 must not end the stage;
			// only the last entry of Maghsadan, at 60, does.
			player.Maghsadan = new[] { Zone("Target__1", 20), Zone("Target__2", 40), Zone("Target__3", 60) };
			Go(0);
			Go(20);
			Go(40);
			Assert.True(player.EnterPointA);
			Assert.Equal("", Application.loadedLevelName);
			// The zone is removed while the player stands elsewhere. EnterPointA must clear within
			// the two frames that follow, with no exit from the zone.
			Object.Destroy(a.gameObject);
			Go(40);
			Go(40);
			Assert.False(player.EnterPointA);
			Go(60);
			Assert.Equal("Stages_UI", Application.loadedLevelName);
		}
	}

	public class MissionEnemyTests : MissionScene
	{
		/// <summary>
		/// Appends waypoint index i when t is within 13 units of it and i is not already the last
		/// entry, so a stay near one point is recorded once. "0101" means W0, W1, W0, W1 in turn.
		/// The EndsWith check compares one-digit indices, which is enough for two waypoints.
		/// </summary>
		static string Visit(string seen, Transform t, Transform[] w)
		{
			for (int i = 0; i < w.Length; i++)
				if (Vector3.Distance(t.position, w[i].position) < 13 && !seen.EndsWith(i.ToString())) seen += i;
			return seen;
		}

		[Fact]
		public void SpawnedEnemiesAreNamedShareTheWaypointsAndLoopThem()
		{
			// Two waypoints 100 apart at z 100; spawned tanks and the helicopter must loop between
			// them.
			Transform[] w = { Make("W0", new Vector3(0, 0, 100)).transform, Make("W1", new Vector3(100, 0, 100)).transform };
			GameObject prefab = Host.Prefab("Tank");
			prefab.AddComponent<MoveToWaypoint>();
			EnemyMaker maker = Make<EnemyMaker>("Spawner");
			maker.EnemyType = prefab;
			maker.NumberOfEnemy = 2;
			// The spawner's own MoveToWaypoint holds the settings copied onto each spawned enemy.
			// Allow_Move false keeps the spawner itself at the origin, which is checked at the
			// end.
			MoveToWaypoint own = maker.gameObject.AddComponent<MoveToWaypoint>();
			own.waypoints = w;
			own.moveSpeed = 40;
			own.minDistance = 1;
			own.distanceFromTerrain = 3;
			own.Allow_Move = false;
			MoveToWaypointEnemyAI heli = Make<MoveToWaypointEnemyAI>("Heli");
			heli.waypoints = w;
			heli.moveSpeed = 50;
			string tank = "", ai = "";
			for (int f = 1; f <= 600; f++)
			{
				Host.Frame();
				// Integer division gives the expected count: frame 95 gives 0, 150 gives 1, 250
				// gives 2. The first enemy therefore appears between frames 95 and 150, the second
				// between 150 and 250.
				if (f == 95 || f == 150 || f == 250) Assert.Equal(f / 100, All("Enemy").Length);
				if (GameObject.Find("Tank1")) tank = Visit(tank, GameObject.Find("Tank1").transform, w);
				ai = Visit(ai, heli.transform, w);
			}
			Assert.Equal(2, All("Enemy").Length);
			MoveToWaypoint m = Get<MoveToWaypoint>("Tank2");
			// The very same array is shared, along with the speed, reach and terrain-height
			// values.
			Assert.Same(w, m.waypoints);
			Assert.True(m.moveSpeed == 40 && m.minDistance == 1 && m.distanceFromTerrain == 3);
			Assert.StartsWith("0101", tank);
			Assert.StartsWith("0101", ai);
			Assert.True(maker.transform.position == Vector3.zero);
		}

		// At most MaxEnemyInScene stand at once; a spawn resumes when one goes.
		[Fact]
		public void AtMostMaxEnemyInSceneStandAtOnce()
		{
			EnemyMaker maker = Make<EnemyMaker>("Spawner");
			maker.EnemyType = Host.Prefab("Jeep");
			maker.MaxEnemyInScene = 2;
			maker.EnemyBuildTime = 1;
			Host.Run(10);
			Assert.Equal(2, All("Enemy").Length);
			// Names count up per spawn, so after Jeep1 goes the replacement is Jeep3 rather than a
			// reused Jeep1.
			Object.Destroy(GameObject.Find("Jeep1"));
			Host.Run(1.5f);
			Assert.Equal(2, All("Enemy").Length);
			Assert.True(GameObject.Find("Jeep3") != null);
		}

		[Fact]
		public void StartFireTurnsFiresAndReturnsTheBarrelPausingTheMove()
		{
			// The launcher aims at the object found by this name. The single far waypoint behind
			// it, at z -1000, shows whether it moves.
			GameObject player = Make("ShooterTankPowerFire", new Vector3(100, 0, 0));
			EnemyRocketLauncher gun = Make<EnemyRocketLauncher>("Launcher");
			GameObject barrel = Make("Borjak");
			barrel.transform.parent = gun.transform;
			gun.gameObject.AddComponent<ToopPosition>().toop = barrel;
			MoveToWaypoint move = gun.gameObject.AddComponent<MoveToWaypoint>();
			move.waypoints = new[] { Make("W", new Vector3(0, 0, -1000)).transform };
			gun.missileBullet = new[] { Prefab("Missile") };
			gun.SoundGun = new AudioClip[0];
			gun.RagbarNumber = 3;
			Host.Frame();
			// Within 0.9 s the barrel is within 5 degrees of the player, movement is held and no
			// missile is out yet. By 1.5 s RagbarNumber 3 missiles are out and moving resumes. By
			// 4 s the barrel is back at its local identity rotation, the launcher has moved toward
			// z -1000, and no second volley came.
			gun.Start_fire();
			Host.Frame();
			Vector3 held = gun.transform.position;
			Host.Run(0.9f);
			Assert.InRange(Quaternion.Angle(barrel.transform.rotation, Quaternion.LookRotation(player.transform.position)), 0, 5);
			Assert.True(!move.Allow_Move && gun.transform.position == held);
			Assert.Empty(All("Missile"));
			Host.Run(0.6f);
			Assert.Equal(3, All("Missile").Length);
			Assert.True(move.Allow_Move);
			Host.Run(2.5f);
			Assert.True(barrel.transform.localRotation == Quaternion.identity);
			Assert.True(gun.transform.position.z < held.z);
			Assert.Equal(3, All("Missile").Length);
		}

		[Fact]
		public void ScudLauncherFiresHomingScudsAtCubeTarget()
		{
			Transform cube = Make("CubeTarget", new Vector3(0, 0, 60)).transform;
			GameObject scud = Prefab("Scud");
			scud.AddComponent<newHominEnemy>();
			ScudLauncherCode launcher = Make<ScudLauncherCode>("ScudLauncher");
			launcher.ScudMissile = scud;
			// With FireRateTime 2 there is no scud at 1.9 s and one by 2.5 s, aimed at CubeTarget.
			// A second comes by 4.5 s, when the first, at speed 50 over 60 units, has reached the
			// cube.
			launcher.FireRateTime = 2;
			launcher.ScudSpeed = 50;
			Host.Run(1.9f);
			Assert.Empty(All("Scud"));
			Host.Run(0.6f);
			GameObject first = All("Scud")[0];
			Assert.Same(cube, first.GetComponent<newHominEnemy>().target);
			Host.Run(2);
			Assert.Equal(2, All("Scud").Length);
			Assert.True(Vector3.Distance(first.transform.position, cube.position) < 0.01f);
		}
	}

	public class MissionAllyTests : MissionScene
	{
		AI_FREIND a, b;

		/// <summary>
		/// Tagged MainCamera so that screen touches and clicks are cast from this position.
		/// </summary>
		static void Cam(Vector3 at) => Make<Camera>("Cam", at, "MainCamera");

		static GameObject Enemy(string name, float x)
		{
			// Enemy tag plus a solid 10-unit box, so a tap or click ray can hit it and
			// TouchSelectedEnemy can report it.
			GameObject e = Make(name, new Vector3(x, 0, 50), "Enemy");
			e.AddComponent<TouchSelectedEnemy>();
			Box(e, 10, false);
			return e;
		}

		void Soldiers()
		{
			// Two soldiers 10 units apart share one bullet prefab, so All("Bullet") counts both
			// soldiers' shots together; the selector hands them a common target.
			a = Make<AI_FREIND>("S1", new Vector3(-5, 0, 0), "SoldierFreind");
			b = Make<AI_FREIND>("S2", new Vector3(5, 0, 0), "SoldierFreind");
			a.bullet = b.bullet = Prefab("Bullet");
			Make<RandomEnemySelection>("Selector");
		}

		[Fact]
		public void AllyFiresAtTheNearestEnemyAndAtOnceAtATouchedOne()
		{
			GameObject freind = Make("Freind");
			freind.AddComponent<RocketLauncherFreind>().missileBullet = Prefab("Shell");
			freind.AddComponent<EnemyKiller>();
			// From the launcher at the origin, Near is 20 away, Back 30 and Far 50, so Near is the
			// nearest target.
			GameObject far = Make("Far", new Vector3(0, 0, 50), "Enemy"), near = Make("Near", new Vector3(20, 0, 0), "Enemy");
			Make("Back", new Vector3(0, 0, -30), "Enemy");
			far.AddComponent<ChatrMouseDown>();
			Box(far, 10, false);
			// A second object also named Far, with no collider, sits off to the side; the touched
			// Far is the one with the box.
			Make<ChatrMouseDown>("Far", new Vector3(60, 0, 50));
			Cam(default);
			// A single touch beginning at screen point 400,300, followed by 0.04 s, which the test
			// expects to land on Far.
			System.Action touch = () => { Input.touches = new[] { new Touch { position = new Vector2(400, 300), phase = TouchPhase.Began } }; Host.Run(0.04f); };
			Host.Run(5.5f);
			Assert.Equal(3, All("Shell").Length);
			Assert.All(All("Shell"), s => Assert.True(Aims(s, freind, near)));
			// After a touch the next shell goes to Far at once. Later both targets get shells
			// again, shell 5 at Far and shell 6 back at Near, and a second touch again redirects
			// the next shell to Far.
			touch();
			Assert.True(Aims(All("Shell")[3], freind, far));
			Host.Run(2.56f);
			GameObject[] shells = All("Shell");
			Assert.Equal(7, shells.Length);
			Assert.True(Aims(shells[5], freind, far) && Aims(shells[6], freind, near));
			touch();
			Assert.True(Aims(All("Shell")[7], freind, far));
		}

		[Fact]
		public void SoldiersShareARandomOrTappedTargetAndShootItUntilGone()
		{
			Soldiers();
			GameObject[] e = { Enemy("Tank", 0), Enemy("Jeep", 30) };
			// After 2.5 s both soldiers hold the same target and each has fired once.
			Host.Run(2.5f);
			Assert.True(a.target != null && a.target == b.target);
			Assert.Equal(2, All("Bullet").Length);
			GameObject other = a.target == e[0].transform ? e[1] : e[0];
			// The camera is placed 50 units in front of the other enemy, facing it, so a centred
			// click picks it.
			Cam(other.transform.position - new Vector3(0, 0, 50));
			Input.mousePosition = new Vector3(400, 300);
			Input.PressMouse(0);
			Host.Frame();
			Assert.True(a.target == other.transform && b.target == other.transform);
			Host.Run(2);
			GameObject[] shots = All("Bullet");
			Assert.Equal(6, shots.Length);
			Assert.True(Aims(shots[4], a.gameObject, other) && Aims(shots[5], b.gameObject, other));
			// With the target gone, no bullet is fired in the next 3 s even though the first enemy
			// remains.
			Object.Destroy(other);
			Host.Run(3);
			Assert.Equal(6, All("Bullet").Length);
		}

		[Fact]
		public void RandomTargetIsNeverABigShipAndChangesOnlyWhenGone()
		{
			Soldiers();
			Enemy("BigShip1", -30);
			Enemy("BigShip2", 60);
			Enemy("Tank", 0);
			Enemy("Jeep", 30);
			// Targets are picked at random but kept. The same one holds after 3 more seconds and
			// is never a BigShip. A new common one follows once it is destroyed, and both targets
			// are null once only BigShips are left.
			Host.Run(3);
			Transform first = a.target;
			Host.Run(3);
			Assert.Same(first, a.target);
			Assert.DoesNotContain("BigShip", first.name);
			Object.Destroy(first.gameObject);
			Host.Run(3);
			Assert.True(a.target != null && a.target == b.target);
			Assert.DoesNotContain("BigShip", a.target.name);
			Object.Destroy(a.target.gameObject);
			Host.Run(5);
			Assert.True(a.target == null && b.target == null);
		}
	}
}
