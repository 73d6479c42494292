/*
 * Waits three seconds after the component starts, then loads the My_UI scene.
 */
using UnityEngine;
using System.Collections;

public class TimeToGoNextLeve : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		StartCoroutine(Delay());
	}
	
	IEnumerator Delay () 
	{
		yield return new WaitForSeconds(3);
		Application.LoadLevel("My_UI");
	}
}
