using UnityEngine;

/// <summary>
/// A friendly soldier (tag SoldierFreind): while its target exists it turns to it and shoots the bullet
/// prefab at it, one shot per fireRate seconds.
/// </summary>
public class AI_FREIND : MonoBehaviour
{
	public Transform target;
	public GameObject bullet;
	float fireRate = 1;
	int ForceShoot = 1000;
	float nextFireTime;

	void Update ()
	{
		if (target)
		{
			transform.LookAt(target);
			if (Time.time >= nextFireTime)
			{
				nextFireTime = Time.time + fireRate;
				GameObject shot = (GameObject)Instantiate(bullet, transform.position, transform.rotation);
				if (shot.GetComponent<Rigidbody>())
					shot.GetComponent<Rigidbody>().AddForce(transform.forward * ForceShoot);
			}
		}
	}
}
