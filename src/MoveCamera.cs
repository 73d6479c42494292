/*
 * Places its object each frame from the mouse's offset since start. Horizontal offset is scaled
 * down tenfold, z is fixed at -30, and height is set by scrolling.
 */
using UnityEngine;
using UnityEngine.UI;

public class MoveCamera : MonoBehaviour {
	
	Vector3 OldMousePosition;
	Vector3 Mposition;
	Vector3 firstMousePosition;
	int yposition;
	// Use this for initialization
	void Start () {
		firstMousePosition=Input.mousePosition;
		yposition=10;
	}
	
	// Update is called once per frame
	void Update () {
		
		
		if(Input.mousePosition!=OldMousePosition){
			
			Mposition=Input.mousePosition-firstMousePosition;
			Mposition.x/=10;
			Mposition.y=yposition;
			Mposition.z=-30f;
		}

		if (Input.mouseScrollDelta.y!=0) {
			Mposition.y+=Input.mouseScrollDelta.y;
			// Stored so later mouse moves keep the scrolled height.
			yposition=(int)Mposition.y;
		}

		transform.position=Mposition;
		OldMousePosition=Input.mousePosition;
		
	}
}
