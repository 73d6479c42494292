using UnityEngine;

public class ScrollSazandegan : MonoBehaviour 
{
	public GameObject matnSazandegan;
	public GameObject postext;

    float rrr;

    public int speedup=20;
	
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Scaled by deltaTime, so speed is per second: 20 moves the text up 20 units each second.
		matnSazandegan.transform.position += new Vector3(0 , speedup * Time.deltaTime , 0);
	}
}
