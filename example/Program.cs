// The start: plays the host's part for one battle stage. It makes the objects the stage's scene would
// hold, under the names the scripts look up, presses the bullet button as often as it takes, runs
// frames until both enemies are down or a minute has passed, and prints what the player would see.
using System;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static Text Label(string name, string text)
	{
		Text label = new GameObject(name).AddComponent<Text>();
		label.text = text;
		return label;
	}

	static void Main()
	{
		Host.Reset();
		Text bullets = Label("ButtonBullet_number", "30");
		Label("ButtonRocket_number", "5");
		Label("ButtonMissile_number", "3");
		Label("ButtonScud_number", "2");
		Text enemyNumber = Label("EnemyNumber", "2");
		Text shots = Label("ScoreText", "0");
		shots.gameObject.AddComponent<ScoreCalculate>();
		Text kills = Label("ScoreOK", "0");
		kills.gameObject.AddComponent<ScoreCalculate>();
		Text accuracy = Label("Percent", "0");
		accuracy.gameObject.AddComponent<PercentCalculate>();

		GameObject tank = new GameObject("ShooterTankPowerFire") { tag = "Player" };
		GameObject launcher = new GameObject("Launcher") { tag = "MohematTag" };
		launcher.transform.parent = tank.transform;
		launcher.transform.position = new Vector3(0, 1, 2);
		launcher.AddComponent<TankRocketLauncher_Sj>();

		GameObject bullet = Host.Prefab("Bullet");
		bullet.tag = "Bullet";
		bullet.AddComponent<Rigidbody>();
		bullet.AddComponent<Collider>().size = new Vector3(0.2f, 0.2f, 0.2f);
		bullet.AddComponent<DamageHealth>().bullet_effect_on_enemy = Host.Prefab("Sparks");
		ChangeWeapon weapons = new GameObject("Weapons").AddComponent<ChangeWeapon>();
		weapons.bullet = bullet;

		AudioClip explosion = new AudioClip { name = "Explosion", length = 2 };
		for (int i = 1; i <= 2; i++)
		{
			GameObject enemy = new GameObject("Tank" + i) { tag = "Enemy" };
			enemy.transform.position = new Vector3(0, 1, 30 * i);
			enemy.AddComponent<Collider>().size = new Vector3(5, 5, 5);
			EnemyHealth health = enemy.AddComponent<EnemyHealth>();
			health.health = 8;
			health.ExplosionSound = explosion;
			health.destroyed_Object = Host.Prefab("Wreck");
		}

		string seen = "";
		while (Time.time < 60 && GameObject.FindGameObjectsWithTag("Enemy").Length > 0)
		{
			if (weapons.finish)
				weapons.Mohemat_bullet();
			Host.Frame();
			if (enemyNumber.text != seen)
			{
				seen = enemyNumber.text;
				Console.WriteLine("{0,5:F2} s  bullets {1,2}  enemies {2}  shots {3,3}  kills {4}  accuracy {5}%",
					Time.time, bullets.text, enemyNumber.text, shots.text, kills.text, accuracy.text);
			}
		}
		Host.Frame();
		Console.WriteLine("Bullets left: {0}", bullets.text);
		Console.WriteLine("EnemyNumber:  {0}", enemyNumber.text);
		Console.WriteLine("ScoreText:    {0} shots fired", shots.text);
		Console.WriteLine("ScoreOK:      {0} enemies destroyed", kills.text);
		Console.WriteLine("Accuracy:     {0}%", accuracy.text);
	}
}
