/*
 * Turns the object about world Y and Z through its own position, one degree per pixel of mouse
 * movement per frame.
 */
using UnityEngine;

public class RotateByMouse : MonoBehaviour 
{
	private Vector3 oldp,newp,deltap;
	// Use this for initialization
	void Start () 
	{
		oldp=Input.mousePosition;
		newp=oldp;
		deltap=Vector3.zero;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		newp= Input.mousePosition;
		
		
		if (newp!=oldp)
		{
			
			
			deltap= newp-oldp;
		    
			// Stored so the next delta covers only new movement.
			oldp=newp;
			 
			print (deltap);
			
			transform.RotateAround(transform.position, new Vector3(0, 1, 0), deltap.x);
			transform.RotateAround(transform.position, new Vector3(0, 0, 1), deltap.y);
		}
	}
}
