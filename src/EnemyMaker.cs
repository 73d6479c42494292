/*
 * Spawns EnemyType copies at this object's position, one per EnemyBuildTime seconds, up to
 * NumberOfEnemy in total. It skips a spawn while the scene already holds MaxEnemyInScene objects
 * tagged Enemy. Each spawn is tagged Enemy, named with a running count and given this object's
 * MoveToWaypoint settings.
 */
using UnityEngine;

public class EnemyMaker : MonoBehaviour {

    
    public int NumberOfEnemy = 20;
    public GameObject EnemyType;
    public int MaxEnemyInScene = 10; 
    public int EnemyBuildTime = 2;
    private int enemy_ctr = 0;
    private float current_time;
    private int len;
    void Start () {
        current_time = Time.time;
    }
	
	// Update is called once per frame
	void Update ()
    {


        if (Time.time - current_time >=EnemyBuildTime &&  (enemy_ctr < NumberOfEnemy))
        {
            // The timer restarts even when the cap blocks a spawn, so the next attempt waits a
            // full interval. With the default of 2 s, 20 enemies take at least 40 s.
            current_time = Time.time;

            // With MaxEnemyInScene 10, no spawn happens while 10 exist.
            if (GameObject.FindGameObjectsWithTag("Enemy").Length < MaxEnemyInScene)
            {
                // The count covers every Enemy-tagged object in the scene, not just those made by
                // this spawner.
                GameObject temp_enemy = (GameObject)Instantiate(EnemyType, transform.position, EnemyType.transform.rotation);
                enemy_ctr++;
                temp_enemy.tag = "Enemy";
                // Names are EnemyType's name plus the count, so a prefab named X gives X1, X2 and
                // so on.
                temp_enemy.name = EnemyType.name + enemy_ctr.ToString();
                if(temp_enemy.GetComponent<MoveToWaypoint>()!= null)
                {
                    // The route and speed values come from the spawner's own MoveToWaypoint.
                    // Without one, spawns keep their prefab values.
                    MoveToWaypoint temp_waypoint = gameObject.GetComponent<MoveToWaypoint>();
                    if(temp_waypoint!= null)
                    {
                         temp_enemy.GetComponent<MoveToWaypoint>().waypoints = temp_waypoint.waypoints;
                        temp_enemy.GetComponent<MoveToWaypoint>().moveSpeed = temp_waypoint.moveSpeed;
                        temp_enemy.GetComponent<MoveToWaypoint>().distanceFromTerrain = temp_waypoint.distanceFromTerrain;
                        temp_enemy.GetComponent<MoveToWaypoint>().minDistance = temp_waypoint.minDistance;
                    }
                }
            }
        }
    }
}
