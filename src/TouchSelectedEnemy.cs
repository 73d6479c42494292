/*
 * Clicking or tapping this object makes the AI_FREIND on every SoldierFreind-tagged object target
 * it.
 */
using UnityEngine;

public class TouchSelectedEnemy : MonoBehaviour {

	void OnMouseDown()
	{
		foreach(GameObject go in GameObject.FindGameObjectsWithTag("SoldierFreind"))
		{
			go.GetComponent<AI_FREIND>().target= transform;
		}
	}

}
