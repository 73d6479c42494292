using UnityEngine;

/// <summary>
/// On a child of ShooterTankPowerFire: Fire_missile launches a copy of the scud prefab, whose newHomin then
/// flies it at the nearest Enemy-tagged object. With no enemy there is nothing to aim at and nothing is
/// launched. Each scud launched counts once on ScoreText, the shots PercentCalculate divides by.
/// </summary>
public class FireScudMissile : MonoBehaviour
{
	public GameObject scud;

	public void Fire_missile()
	{
		GameObject nearest = null;
		foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
		{
			if (nearest == null || Vector3.Distance(transform.position, enemy.transform.position) < Vector3.Distance(transform.position, nearest.transform.position))
				nearest = enemy;
		}
		if (nearest == null)
			return;
		GameObject missile = (GameObject)Instantiate(scud, transform.position, Quaternion.LookRotation(nearest.transform.position - transform.position));
		missile.GetComponent<newHomin>().target = nearest.transform;
		GameObject total = GameObject.Find("ScoreText");
		if (total) total.GetComponent<ScoreCalculate>().number_of_bullet += 1;
	}
}
