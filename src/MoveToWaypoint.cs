/*
 * While Allow_Move is set, moves its object at moveSpeed units per second toward waypoints in a
 * loop. Update switches to the next waypoint once within minDistance+10 on the ground plane,
 * wrapping to the first. MoveTowardWaypoint steps the position and, unless the object has one
 * given name, eases rotation toward the target.
 */
using UnityEngine;

public class MoveToWaypoint : MonoBehaviour {

	public Transform[] waypoints;	
	private Vector3 currentWaypoint;	
	private int currentIndex;
	[HideInInspector]
	public Vector3 moveVector;

	public int moveSpeed = 50;
	public int minDistance = 2;
	
	public bool Allow_Move = true;

	public float distanceFromTerrain;
	
	private float h = 50;
	private byte ps = 0;
	
	
	// Use this for initialization
	void Start () 
	{
		currentWaypoint = waypoints[0].position;
		currentIndex = 0; 
	}
	
	// Update is called once per frame
	void Update ()
	{
		ps=0;
		if(Allow_Move) MoveTowardWaypoint();
		

		
		// Height is ignored, so with minDistance 2 a waypoint counts as reached within 12 units
		// horizontally.
		if(Vector2.Distance (new Vector2( waypoints[currentIndex].position.x,
								 waypoints[currentIndex].position.z),
								 new Vector2(transform.position.x,transform.position.z))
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
	
	void MoveTowardWaypoint()
	{
		Vector3 moveDirection = currentWaypoint - transform.position;
		moveVector=moveDirection.normalized*moveSpeed;

		Vector3 WVector=this.transform.position;
		transform.position=WVector;

		WVector += moveVector * Time.deltaTime;
		transform.position=WVector;

		if(gameObject.name!="ShooterTankPowerFire")
			transform.rotation = Quaternion.Slerp(transform.rotation,
													  Quaternion.LookRotation(moveDirection),
													  2 * Time.deltaTime);

	}
	


}
