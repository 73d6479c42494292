using UnityEngine;

/// <summary>
/// Every rate seconds, once the previous target is gone, gives all friendly soldiers one random
/// shared enemy target.
/// </summary>
public class RandomEnemySelection : MonoBehaviour 
{
	private GameObject enemy;
	private GameObject[] gos;
	private float ti = 10;
	private float rate = 2;
	void Start() 
	{
		ti = Time.time;
	}
	// Update is called once per frame
	void Update () 
	{
		// Condition for one target shoot at a time.
		if(	Time.time - ti >= rate && enemy == null)
		{
			gos = GameObject.FindGameObjectsWithTag("Enemy");
			
			if(gos.Length == 0)
				return;
			
			int randomIndex = Random.Range(0,gos.Length);
			
			// Returning here leaves ti unchanged, so another random pick is tried next frame.
			if(gos[randomIndex].name.StartsWith("BigShip")) // checking whether enemy name starts with "BigShip" then don't allow.
				return;
			
			ti = Time.time;
			enemy = gos[randomIndex];
			
			GameObject[] gosFreind = GameObject.FindGameObjectsWithTag("SoldierFreind");
			
			// Every SoldierFreind-tagged object needs an AI_FREIND component.
			foreach(GameObject soldier in gosFreind)
			{
				soldier.GetComponent<AI_FREIND>().target = enemy.transform; // Assigning the enemy as a target
			}
		}
	}
}
