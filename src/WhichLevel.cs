/*
 * Starts two timers at Start that run independently. After WaitSeconds it hides this object's
 * Image, and after a fixed two seconds it enables the Animator.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class WhichLevel : MonoBehaviour 
{
	public GameObject MarhaheChand;
	public int WaitSeconds;
	// Use this for initialization
	void Start () 
	{
		StartCoroutine(WaitAndPrint1());
		StartCoroutine(WaitAndPrint2());
	}
	// Update is called once per frame
	void Update () 
	{
	
	}
	
	IEnumerator WaitAndPrint1() 
	{
		yield return new WaitForSeconds(WaitSeconds);
		gameObject.GetComponent<Image>().enabled = false;
	}
	
	IEnumerator WaitAndPrint2()
	{
		yield return new WaitForSeconds(2);
		gameObject.GetComponent<Animator>().enabled = true;
	}

}
