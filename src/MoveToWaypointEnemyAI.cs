/*
 * Moves its object toward waypoints in a loop at moveSpeed units per second, turning to face each
 * target. It advances to the next waypoint, wrapping to the first, once within minDistance+10 in
 * full 3D distance.
 */
using UnityEngine;

public class MoveToWaypointEnemyAI : MonoBehaviour {

	public Transform[] waypoints;
	private Vector3 currentWaypoint;
	private int currentIndex;

	
	public int moveSpeed=30;
	public int minDistance = 2;
	
	// Use this for initialization
	void Start () 
	{
		currentWaypoint = waypoints[0].position;
		currentIndex = 0; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		Vector3 moveDirection = currentWaypoint - transform.position;
		Vector3 moveVector=moveDirection.normalized*moveSpeed*Time.deltaTime;

		// Scaling by deltaTime keeps speed independent of frame rate, e.g. 30 units per second.
		transform.position += moveVector;

		transform.rotation = Quaternion.Slerp(transform.rotation,
		                                                   Quaternion.LookRotation(moveDirection),
		                                                  5 * Time.deltaTime);


		
		if(Vector3.Distance (waypoints[currentIndex].position,
		                     transform.position)
		   < minDistance+10)
		{
			currentIndex ++;
			if(currentIndex > waypoints.Length -1)
			{
				currentIndex = 0;
			}
			currentWaypoint =waypoints[currentIndex].position;
		}
	}


}
