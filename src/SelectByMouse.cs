using UnityEngine;

public class SelectByMouse : MonoBehaviour 
{
	public GameObject particle;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (Input.GetButtonDown("Fire1"))
		{
			Ray myRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Any collider hit counts; ten particles spawn at this object, not at the hit point.
			if (Physics.Raycast(myRay))
			{
				for(int i=0; i < 10; i++)
					Instantiate (particle, transform.position,transform.rotation);
			}
		}
	}
}
