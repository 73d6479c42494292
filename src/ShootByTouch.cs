using UnityEngine;

/// <summary>
/// Has no fields and no per-frame behaviour.
/// </summary>
public class ShootByTouch : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
	}
}
