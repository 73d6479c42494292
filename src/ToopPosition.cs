/*
 * Only holds a reference to a toop object, set in the inspector.
 */
using UnityEngine;

public class ToopPosition : MonoBehaviour {

	public GameObject toop;
	void Start () 
	{
	
	}
}
