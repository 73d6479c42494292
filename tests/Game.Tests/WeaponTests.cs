/*
 * Xunit tests exercise the weapon chain. ChangeWeapon buttons spend labelled ammunition and fire;
 * projectiles with DamageHealth damage EnemyHealth targets by tag; EnemyHealth runs the death, the
 * counters and the wreck; PlayerDamage lowers the life label; and the terrain scripts dig craters.
 * WeaponScene builds tagged projectile prefabs with a body and collider so that contacts occur,
 * plus EnemyHealth targets with a 10-unit box and text labels read back through Shown. Counts move
 * through label text, PlayerPrefs and ScoreCalculate, and each test reads them after stepping the
 * simulated host by frames or seconds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public abstract class WeaponScene : Scene
	{
		/// <summary>
		/// The prefab carries its tag, a Rigidbody and a Collider, so every spawned copy takes part
		/// in contacts and can be counted with Count(tag).
		/// </summary>
		protected static GameObject Prefab(string name, string tag)
		{
			GameObject p = Host.Prefab(name);
			p.tag = tag;
			p.AddComponent<Rigidbody>();
			p.AddComponent<Collider>();
			return p;
		}

		protected static Text Label(string name, string text)
		{
			Text t = Make<Text>(name);
			t.text = text;
			return t;
		}

		protected static EnemyHealth Target(string name, Vector3 at, string tag = "Enemy")
		{
			// An enemy with a 10-unit box. The sound and the Wreck prefab are set so a death can
			// play and leave Wreck(Clone).
			EnemyHealth h = Make<EnemyHealth>(name, at, tag);
			h.gameObject.AddComponent<Collider>().size = Vector3.one * 10;
			h.ExplosionSound = new AudioClip();
			h.destroyed_Object = Host.Prefab("Wreck");
			return h;
		}

		protected static string Shown(string name) => GameObject.Find(name).GetComponent<Text>().text;
		protected static int Count(string tag) => GameObject.FindGameObjectsWithTag(tag).Length;
	}

	public class WeaponFireTests : WeaponScene
	{
		ChangeWeapon weapons;

		void Build(string count)
		{
			// Every ammunition label starts at count, and NumBullet 3 makes one bullet press a
			// three-shot burst. The scud camera is a child of the scud prefab at local 0,1,1, and
			// the scud launcher sits under the ShooterTankPowerFire object.
			Make<TankRocketLauncher_Sj>("Launcher", default, "MohematTag");
			Make<Camera>("Camera", default, "MainCamera");
			Make<zoom>("ZoomHandler");
			foreach (string b in new[] { "Bullet", "Rocket", "Missile", "Scud" }) Label("Button" + b + "_number", count);
			weapons = Make<ChangeWeapon>("Weapons");
			weapons.NumBullet = 3;
			weapons.bullet = Prefab("Shell", "Bullet");
			weapons.rocket = Prefab("Rocket", "Missile");
			weapons.joystickmissile = Prefab("Aimed", "MissileJoystickTag");
			GameObject scud = Host.Prefab("Scud"), cam = Host.Prefab("ScudCamera");
			scud.tag = "ScudTag";
			scud.AddComponent<newHomin>();
			cam.AddComponent<ScudCam>().transform.parent = scud.transform;
			cam.transform.localPosition = new Vector3(0, 1, 1);
			FireScudMissile launcher = Make<FireScudMissile>("ScudLauncher");
			launcher.scud = scud;
			launcher.transform.parent = Make("ShooterTankPowerFire").transform;
			Host.Frame();
		}

		// Job 6: each button spends one, saves the count and fires; a bullet press mid-burst is ignored; at 0 the label is red and nothing fires.
		[Fact]
		public void EachButtonSpendsOneSavesTheCountAndFires()
		{
			Build("1");
			// Bullets start at 2 while the other weapons stay at 1.
			GameObject.Find("ButtonBullet_number").GetComponent<Text>().text = "2";
			// Near lies ahead at z 60 and Far behind at z -80; the scud must pick Near.
			GameObject near = Make("Near", new Vector3(0, 0, 60), "Enemy");
			Make("Far", new Vector3(0, 0, -80), "Enemy");
			weapons.Mohemat_bullet();
			Host.Frame();
			// Pressed again one frame into the burst, the button is ignored, leaving 3 bullets,
			// label 1 and the Bullets key at 1.
			weapons.Mohemat_bullet();
			Host.Run(0.3f);
			Assert.Equal(3, Count("Bullet"));
			Assert.Equal("1", Shown("ButtonBullet_number"));
			Assert.Equal(1, PlayerPrefs.GetInt("Bullets"));
			// The next press fires 3 more and empties the count. The last press finds 0 and fires
			// nothing, leaving 6.
			for (int i = 0; i < 2; i++)
			{
				weapons.Mohemat_bullet();
				Host.Run(0.3f);
			}
			Assert.Equal(6, Count("Bullet"));

			// Each other weapon is pressed twice with one shot left: the first press fires, the
			// second does nothing.
			foreach (Action press in new Action[] { weapons.Mohemat_rocket, weapons.Mohemat_joystickmissile, weapons.Mohemat_Scud })
			{
				press();
				press();
			}
			Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("Missile"), Count("MissileJoystickTag"), Count("ScudTag") });
			Assert.Equal(12, Camera.main.fieldOfView);
			foreach (string b in new[] { "Bullet", "Rocket", "Missile", "Scud" })
			{
				Assert.Equal("0", Shown("Button" + b + "_number"));
				Assert.Equal(Color.red, GameObject.Find("Button" + b + "_number").GetComponent<Text>().color);
			}
			// The -1 default proves each key was written as 0 rather than left absent.
			foreach (string key in new[] { "Bullets", "Rockets", "JoyMissiles", "Missiles" })
				Assert.Equal(0, PlayerPrefs.GetInt(key, -1));

			// One second later the scud sits on Near, and its camera has moved from its 0,1,1
			// start, about 1.41 from the scud, to beyond 3.
			Transform scud = GameObject.FindGameObjectWithTag("ScudTag").transform;
			Host.Run(1);
			Assert.Equal(near.transform.position, scud.position);
			Assert.True(scud.GetComponentInChildren<ScudCam>().transform.localPosition.magnitude > 3);
		}

		// Job 10: the launcher's three real bullets, one of which kills a real enemy: 3 shots, 1 kill, 33 %; a scud is a fourth shot.
		[Fact]
		public void ShotsKillsAndTheRoundedPercentAreShown()
		{
			Build("1");
			Make<ScoreCalculate>("ScoreText").gameObject.AddComponent<Text>();
			Make<ScoreCalculate>("ScoreOK").gameObject.AddComponent<Text>();
			Make<PercentCalculate>("Percent").gameObject.AddComponent<Text>();
			Label("EnemyNumber", "5");
			// The tank at z 10 has health 1, so one bullet kills it and Percent reads 0 before any
			// shot.
			Target("Tank", new Vector3(0, 0, 10)).health = 1;
			weapons.bullet.AddComponent<DamageHealth>().bullet_effect_on_enemy = Host.Prefab("Spark");
			Host.Frame();
			Assert.Equal("0", Shown("Percent"));

			weapons.Mohemat_bullet();
			Host.Run(1);
			Assert.Null(GameObject.Find("Tank"));
			// 3 shots and 1 kill give 1/3 = 33.3, shown as 33; the scud makes 4 shots, and 1/4 =
			// 25.
			Assert.Equal(new[] { "3", "1", "33" }, new[] { Shown("ScoreText"), Shown("ScoreOK"), Shown("Percent") });
			Make("Jeep", new Vector3(0, 0, 40), "Enemy");
			weapons.Mohemat_Scud();
			Host.Frame();
			Assert.Equal(new[] { "4", "1", "25" }, new[] { Shown("ScoreText"), Shown("ScoreOK"), Shown("Percent") });
		}
	}

	public class WeaponHitTests : WeaponScene
	{
		static DamageHealth Shot(string tag, Vector3 at)
		{
			// A tagged projectile with body, collider and DamageHealth. Each public GameObject
			// field gets a prefab named after that field, so Effect can find the clone the field
			// spawned.
			Rigidbody body = Make<Rigidbody>(tag + "Shot", at, tag);
			body.gameObject.AddComponent<Collider>();
			DamageHealth d = body.gameObject.AddComponent<DamageHealth>();
			foreach (var f in typeof(DamageHealth).GetFields())
				if (f.FieldType == typeof(GameObject)) f.SetValue(d, Host.Prefab(f.Name));
			return d;
		}

		static Transform Effect(string name) => GameObject.Find(name + "(Clone)").transform;

		// Job 7: hits damage Enemy, Soldier and barrel by tag and leave effects; terrain hits leave theirs; a missile on terrain hurts soldiers within 25 only.
		[Fact]
		public void HitsDamageByTagAndLeaveTheirEffects()
		{
			EnemyHealth tank = Target("Tank", default), man = Target("Man", new Vector3(100, 0, 0), "Soldier"), barrel = Target("Barrel", new Vector3(200, 0, 0), "barrel");
			barrel.health = 150;
			// Tank is hit by a bullet, Man by a missile and the barrel by a scud, each at the
			// target's position. Two more shots land on the terrain slab at y -100.
			Shot("Bullet", tank.transform.position);
			Shot("Missile", man.transform.position);
			Shot("ScudTag", barrel.transform.position);
			Make<Collider>("Terrain", new Vector3(0, -100, 0)).size = new Vector3(1000, 1, 1000);
			Shot("Bullet", new Vector3(400, -100, 0));
			Shot("Missile", new Vector3(300, -100, 0));
			// Near is 24 and Far 26 from the terrain missile at 300,-100,0, on either side of the
			// 25 radius.
			EnemyHealth near = Target("Near", new Vector3(300, -100, 24), "Soldier"), far = Target("Far", new Vector3(300, -100, -26), "Soldier");
			// The DestroyCube box overlaps the AjorTag collider; both are expected to be gone.
			Make<Rigidbody>("Cube", new Vector3(-200, 0, 0)).gameObject.AddComponent<DestroyCube>().gameObject.AddComponent<Collider>();
			Make<Collider>("Ajor", new Vector3(-200, 0, 0), "AjorTag");
			Host.Frame();
			Host.Frame();

			// Starting from 100, a bullet takes 1 and a missile 50. The barrel loses 100 of its
			// 150. The near soldier loses 50 to the blast and the far one nothing.
			Assert.Equal(new[] { 99, 50, 50, 50, 100 }, new[] { tank.health, man.health, barrel.health, near.health, far.health });
			// Hit effects are parented to the object hit, and every projectile is gone after
			// impact.
			Assert.Same(tank.transform, Effect("bullet_effect_on_enemy").parent);
			Assert.Same(man.transform, Effect("missile_effect_on_enemy").parent);
			Assert.Same(barrel.transform, Effect("scud_on_enemy").parent);
			Assert.NotNull(Effect("bullet_efect_on_Terrain"));
			Assert.NotNull(Effect("missile_efect_on_Terrain"));
			Assert.Equal(0, Count("Bullet") + Count("Missile") + Count("ScudTag"));
			Assert.Null(GameObject.Find("Cube"));
			Assert.Null(GameObject.Find("Ajor"));
		}

		// Job 7: an aimed missile turns the weapon and zoom buttons and TargetLock off until it expires at 10 s; missiles last 20 s, enemy missiles 5 s.
		[Fact]
		public void AnAimedMissileLocksTheButtonsUntilItExpires()
		{
			// Every control the aimed missile disables: TargetLock, each button image and Button,
			// and each button's text except the zoom button's.
			List<Behaviour> ui = new List<Behaviour> { Make<TargetLock>("RadarShower") };
			foreach (string b in new[] { "ButtonMissile", "ButtonScud", "ButtonBullet", "ButtonRocket", "ButtonZoom" })
			{
				Image image = Make<Image>(b);
				Text text = Make<Text>(b + "Text");
				text.transform.parent = image.transform;
				ui.Add(image);
				ui.Add(image.gameObject.AddComponent<Button>());
				if (b != "ButtonZoom") ui.Add(text);
			}
			Camera cam = Make<Camera>("Main", default, "MainCamera");
			// The camera starts off and must be switched on when the aimed missile ends.
			cam.enabled = false;
			DamageHealth aimed = Shot("MissileJoystickTag", default), missile = Shot("Missile", new Vector3(100, 0, 0));
			EnemyDamageHealth enemyShot = Make<EnemyDamageHealth>("EnemyShot", new Vector3(200, 0, 0), "EnemyMissile");
			Host.Frame();
			// At 9.9 s the aimed missile lives and every control is off, while the enemy missile
			// is already gone. At 10.1 s the aimed missile is gone and the controls and camera are
			// back, but the plain missile is still alive.
			Host.Run(9.9f);
			Assert.All(ui, u => Assert.False(u.enabled));
			Assert.True(aimed);
			Assert.False(enemyShot);

			Host.Run(0.2f);
			Assert.False(aimed);
			Assert.All(ui, u => Assert.True(u.enabled));
			Assert.True(cam.enabled);
			Assert.True(missile);
			Host.Run(10);
			Assert.False(missile);
		}
	}

	public class WeaponDeathTests : WeaponScene
	{
		Text left;
		ScoreCalculate kills;

		public WeaponDeathTests()
		{
			// Xunit creates a new instance per test, so each test gets its own EnemyNumber label
			// at 5 and ScoreOK counter.
			left = Label("EnemyNumber", "5");
			kills = Make<ScoreCalculate>("ScoreOK");
		}

		static void Hit(EnemyHealth h, string tag)
		{
			// Damage is chosen by destroyer_tag, so the tag must be set before ApplyDamage.
			h.destroyer_tag = tag;
			h.ApplyDamage();
		}

		// Job 8: damage by weapon, then death counts once, leaves a wreck and removes the enemy; a ToopCounter at 0 becomes an Enemy.
		[Fact]
		public void DamageByWeaponThenDeathCountsLeavesAWreckAndRemovesTheEnemy()
		{
			EnemyHealth tank = Target("Tank", default);
			ToopCounter toop = Make<ToopCounter>("Toop");
			LifeBar bar = toop.gameObject.AddComponent<LifeBar>();
			bar.enabled = false;
			Hit(tank, "Bullet");
			Hit(tank, "Missile");
			// 100 - 1 for the Bullet - 50 for the Missile = 49; the MissileJoystickTag hit then
			// kills.
			Assert.Equal(49, tank.health);
			Hit(tank, "MissileJoystickTag");
			Host.Frame();
			// The death lowers EnemyNumber from 5 to 4, counts one kill, leaves Wreck(Clone) and
			// destroys the tank. The ToopCounter becomes Enemy and its LifeBar is enabled.
			Assert.Equal("4", left.text);
			Assert.Equal(1, kills.number_of_bullet);
			Assert.NotNull(GameObject.Find("Wreck(Clone)"));
			Assert.False(tank);
			Assert.Equal("Enemy", toop.tag);
			Assert.True(bar.enabled);
		}

		// Job 8: a BigShip starts its animator and shows its explosions one by one, then goes.
		[Fact]
		public void ABigShipShowsItsExplosionsOneByOneThenGoes()
		{
			EnemyHealth ship = Target("BigShip2", default);
			ship.gameObject.AddComponent<AnimationStart>();
			Animator animator = ship.gameObject.AddComponent<Animator>();
			animator.enabled = false;
			// Three inactive explosion children that the death must switch on in order.
			ship.explosions = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				(ship.explosions[i] = Make("Boom" + i)).transform.parent = ship.transform;
				ship.explosions[i].SetActive(false);
			}
			Host.Frame();
			Hit(ship, "ScudTag");
			Host.Frame();
			Assert.True(animator.enabled);
			// Each state holds through a check 0.3 s later and has moved on 0.6 s after the
			// previous one: one, then two, then three explosions shown.
			foreach (bool[] shown in new[] { new[] { true, false, false }, new[] { true, true, false }, new[] { true, true, true } })
			{
				Assert.Equal(shown, Array.ConvertAll(ship.explosions, e => e.activeSelf));
				Host.Run(0.3f);
				Assert.Equal(shown, Array.ConvertAll(ship.explosions, e => e.activeSelf));
				Host.Run(0.3f);
			}
			// The ship outlasts its explosions, then is gone within 3 s more and leaves a wreck.
			Assert.True(ship);
			Host.Run(3);
			Assert.False(ship);
			Assert.NotNull(GameObject.Find("Wreck(Clone)"));
		}

		// Mended fault: hits after death ran the death branch again (counts moved per hit, a finished BigShip threw).
		[Fact]
		public void HitsAfterDeathDoNotRunTheDeathAgain()
		{
			EnemyHealth tank = Target("Tank", default), ship = Target("BigShip", new Vector3(100, 0, 0));
			ship.explosions = new[] { Make("Boom") };
			// A scud takes 100, so each target dies on its first hit; the later Bullet hits must
			// not be counted.
			Hit(tank, "ScudTag");
			Hit(tank, "Bullet");
			Hit(ship, "ScudTag");
			Host.Frame();
			Hit(ship, "Bullet");
			Host.Run(0.6f);
			// Two deaths: EnemyNumber 5 - 2 = 3 and two kills.
			Assert.Equal("3", left.text);
			Assert.Equal(2, kills.number_of_bullet);
		}
	}

	public class WeaponPlayerDamageTests : WeaponScene
	{
		Text life;

		public WeaponPlayerDamageTests()
		{
			// LifeText starts at 100 under a Life parent. The Player-tagged tank sits at the
			// origin, the point missiles are measured from.
			life = Label("LifeText", "100");
			Make("Tank", default, "Player");
			life.transform.parent = Make("Life").transform;
		}

		static PlayerDamage Missile(Vector3 at, bool explodes = true)
		{
			// An enemy missile with Damage 10; without the explosion prefab it must still do
			// damage.
			PlayerDamage m = Make<PlayerDamage>("EnemyRocket", at, "EnemyMissile");
			m.Damage = 10;
			if (explodes) m.missile_explosion_effect = Host.Prefab("Blast");
			return m;
		}

		// Job 9: a missile passing within NearDistance lowers Life by Damage once and explodes; a hit on MySangar damages it.
		[Fact]
		public void AMissilePassingNearLowersLifeOnceAndExplodes()
		{
			// At z 20 the rocket is too far away to hurt. The missile placed on MySangar, with a
			// body and collider, lowers it to 50.
			PlayerDamage rocket = Missile(new Vector3(0, 0, 20));
			EnemyHealth sangar = Target("MySangar", new Vector3(100, 0, 0), "Untagged");
			Missile(sangar.transform.position).gameObject.AddComponent<Rigidbody>().gameObject.AddComponent<Collider>();
			Host.Frame();
			Assert.Equal("100", life.text);
			Assert.Equal(50, sangar.health);

			// Moved to z 3 it counts as near: life goes from 100 to 90, the rocket is destroyed
			// and Blast(Clone) appears.
			rocket.transform.position = new Vector3(0, 0, 3);
			Host.Frame();
			Assert.Equal("90", life.text);
			Assert.False(rocket);
			Assert.NotNull(GameObject.Find("Blast(Clone)"));

			// A second near missile without an explosion effect still takes 10, down to 80.
			Missile(new Vector3(0, 0, 2), false);
			Host.Run(0.1f);
			Assert.Equal("80", life.text);
		}

		// Mended fault: damage is skipped only when Full Life was bought ("True"), not when the key is unset.
		[Fact]
		public void OnlyABoughtFullLifeSkipsDamage()
		{
			// Unset and "False" each let 10 damage through, 100 to 90 to 80; "True" stops the
			// third.
			foreach (string bought in new[] { null, "False", "True" })
			{
				if (bought != null) PlayerPrefs.SetString("FullLife", bought);
				Missile(default);
				Host.Frame();
			}
			Assert.Equal("80", life.text);
		}
	}

	public class WeaponTerrainTests : WeaponScene
	{
		// Job 20: bullet and missile hits lower the heights around the projectile, not far away; other tags do nothing.
		[Fact]
		public void BulletAndMissileHitsMakeCraters()
		{
			Terrain ground = Make<Terrain>("Terrain");
			ground.terrainData = new TerrainData();
			float[,] flat = new float[33, 33];
			// Fills the 33 by 33 grid row by row with height 0.5.
			for (int i = 0; i < flat.Length; i++) flat[i / 33, i % 33] = 0.5f;
			ground.terrainData.SetHeights(0, 0, flat);
			ground.gameObject.AddComponent<Collider>().size = new Vector3(200, 1, 200);
			ground.gameObject.AddComponent<TerrainModifier>();
			ground.gameObject.AddComponent<DestroyTerrain>();
			// Shots land at x 25, 75 and 50 on z 50; the Rocket tag at 50 is one the terrain
			// scripts ignore.
			foreach ((string tag, float x) in new[] { ("Bullet", 25f), ("Missile", 75f), ("Rocket", 50f) })
				Make<Rigidbody>("Shot", new Vector3(x, 0, 50), tag).gameObject.AddComponent<Collider>();
			Host.Frame();

			// Heights are indexed [row, column]. The asserted indices place z 50 at row 16 and x
			// 25, 50, 75 at columns 8, 16, 24. Each crater is deepest under its shot and shallower
			// beside it, while column 12, the Rocket column 16 and the corner stay at 0.5.
			float[,] h = ground.terrainData.GetHeights(0, 0, 33, 33);
			Assert.True(h[16, 8] < 0.49f && h[16, 9] < 0.5f);
			Assert.True(h[16, 24] < 0.49f && h[15, 24] < 0.5f);
			Assert.Equal(new[] { 0.5f, 0.5f, 0.5f }, new[] { h[16, 16], h[16, 12], h[0, 0] });
		}
	}
}
