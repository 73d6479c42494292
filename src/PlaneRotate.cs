using UnityEngine;

/// <summary>
/// Arrow keys pitch the plane at 10 degrees per second, frame-rate independent through deltaTime;
/// holding both keys makes the two rotations cancel.
/// </summary>
public class PlaneRotate : MonoBehaviour 
{
	public bool allow_downrotate;
	private bool allow_uprotate;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Arrow Down : Allow Downward Rotation
		if(Input.GetKeyDown (KeyCode.DownArrow))
			allow_downrotate = true;
		// The flag holds from key press to key release, so rotation continues while held.
		if(Input.GetKeyUp (KeyCode.DownArrow))
			allow_downrotate = false;
		
		// Arrow Up : Allow Upward Rotation
		if(Input.GetKeyDown (KeyCode.UpArrow))
			allow_uprotate = true;
		
		if(Input.GetKeyUp (KeyCode.UpArrow))
			allow_uprotate = false;
		
		// Downward Rotation ( Rotate by 10 degrees per second )
		if(allow_downrotate)	
			transform.Rotate(new Vector3(0,0,10) * Time.deltaTime);
		
		// Upward Rotation ( Rotate by 10 degrees per second )
		if(allow_uprotate)
			transform.Rotate(new Vector3(0,0,-10) * Time.deltaTime);
	}
}
