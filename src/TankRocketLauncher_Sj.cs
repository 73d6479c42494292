using UnityEngine;
using System.Collections;

/// <summary>
/// The player's launcher, on the object tagged MohematTag. ChangeWeapon sets it up for each weapon and
/// calls Start_fire.
/// </summary>
public class TankRocketLauncher_Sj : MonoBehaviour
{
	public GameObject missile;
	public float fireRate = 0.05f;
	public int ForceShoot = 1000;
	public bool continueous_fire;
	public int NumBullet = 1;
	public float noise;
	public int number_of_bullet_to_fire = 1;

	/// <summary>
	/// One shot, or with continueous_fire a burst of number_of_bullet_to_fire shots fireRate seconds apart.
	/// </summary>
	public void Start_fire()
	{
		if (continueous_fire)
			StartCoroutine(Burst());
		else
			Shoot();
	}

	IEnumerator Burst()
	{
		for (int i = 0; i < number_of_bullet_to_fire; i++)
		{
			Shoot();
			yield return new WaitForSeconds(fireRate);
		}
		// The bullet button fires again only once the burst has ended.
		ChangeWeapon changeWeapon = FindObjectOfType<ChangeWeapon>();
		if (changeWeapon) changeWeapon.finish = true;
	}

	/// <summary>
	/// NumBullet copies of missile along the launcher's forward direction, each turned by up to noise and
	/// pushed with ForceShoot. Each shot counts once on ScoreText, the total that PercentCalculate divides by.
	/// </summary>
	void Shoot()
	{
		for (int i = 0; i < NumBullet; i++)
		{
			Vector3 direction = (transform.forward + Random.insideUnitSphere * noise).normalized;
			GameObject shot = (GameObject)Instantiate(missile, transform.position, Quaternion.LookRotation(direction));
			if (shot.GetComponent<Rigidbody>())
				shot.GetComponent<Rigidbody>().AddForce(direction * ForceShoot);
		}
		GameObject total = GameObject.Find("ScoreText");
		if (total) total.GetComponent<ScoreCalculate>().number_of_bullet += 1;
	}
}
