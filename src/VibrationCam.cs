using UnityEngine;

public class VibrationCam : MonoBehaviour 
{
	public bool do_vibration;
	bool start;
	bool replace;
	public float vib_speed= 0.005f;
	public float vib_time= 1;
	float tim;
	
	Quaternion pos;
	
	float t; 
	float temp_vib;
	
	void Update () 
	{
		if( do_vibration )
		{
			// The rotation is captured so it can be restored when the shake ends; a trigger
			// mid-shake keeps the rotation and speed captured first.
			if( !replace )
				pos= gameObject.transform.localRotation;
			tim= Time.time;
			do_vibration = false;
			start= true;
			if( !replace )
				temp_vib= vib_speed;
		}
		
		// Every 0.1s the y offset from pos is vib_speed, shrinking by 0.7 each step: 0.005,
		// 0.0035, 0.00245.
		if( Time.time <= tim + vib_time && start )  
		{
			t += Time.deltaTime;
			
			if( t > 0.1f )
			{
				t= 0;
				gameObject.transform.localRotation= new Quaternion(pos.x,pos.y + vib_speed,pos.z,pos.w);
				vib_speed*= 0.7f; 
				
				replace= true;
			}
		}
		
		else if( replace )
		{
			start= false;
			replace= false;
			gameObject.transform.localRotation= pos;
			vib_speed= temp_vib;	
		}
	}
}
