using UnityEngine;

/// <summary>
/// The ally's launcher on the object named Freind: while its target exists and RagbarNumber is above 0, it
/// fires missileBullet at the target, one shot per fireRate seconds, each shot spending one.
/// EnemyKiller's reload and a touch (Start_fire) each give a volley of 3.
/// </summary>
public class RocketLauncherFreind : MonoBehaviour
{
	public GameObject missileBullet;
	public GameObject target;
	public int RagbarNumber;
	float fireRate = 0.5f;
	int ForceShoot = 5000;
	float nextFireTime;

	/// <summary>
	/// A new volley of 3 at the target, its first shot at once.
	/// </summary>
	public void Start_fire()
	{
		RagbarNumber = 3;
		nextFireTime = Time.time;
	}

	void Update ()
	{
		if (target && RagbarNumber > 0 && Time.time >= nextFireTime)
		{
			nextFireTime = Time.time + fireRate;
			RagbarNumber--;
			Vector3 direction = (target.transform.position - transform.position).normalized;
			GameObject shot = (GameObject)Instantiate(missileBullet, transform.position, Quaternion.LookRotation(direction));
			if (shot.GetComponent<Rigidbody>())
				shot.GetComponent<Rigidbody>().AddForce(direction * ForceShoot);
		}
	}
}
