/*
 * Pushes its object with a ConstantForce whose direction follows the held W, S, A or D key,
 * tracking each key through its press and release events.
 */
using UnityEngine;

public class MoveJet : MonoBehaviour {
	
	public int speed = 5;
	bool forward;
	bool back;
	bool left;
	bool right;

	// Use this for initialization
	void Start () {
		gameObject.AddComponent<ConstantForce> ().force = Vector3.zero;


	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetKeyDown (KeyCode.W))
			forward = true;
		if (Input.GetKeyUp (KeyCode.W))
			forward = false;

		if (Input.GetKeyDown (KeyCode.S))
			back = true;
		if (Input.GetKeyUp (KeyCode.S))
			back = false;

		if (Input.GetKeyDown (KeyCode.A))
			left = true;
		if (Input.GetKeyUp (KeyCode.A))
			left = false;

		if (Input.GetKeyDown (KeyCode.D))
			right = true;
		if (Input.GetKeyUp (KeyCode.D))
			right = false;


		// Later checks overwrite earlier ones, so D beats A, S and W when held together; releasing
		// keys leaves the last force in place.
		if (forward)
			gameObject.GetComponent<ConstantForce> ().force = Vector3.forward * speed;
		if (back)
			gameObject.GetComponent<ConstantForce> ().force = Vector3.back * speed;
		if (left)
			gameObject.GetComponent<ConstantForce> ().force = Vector3.left * speed;
		if (right)
			gameObject.GetComponent<ConstantForce> ().force = Vector3.right * speed;
	}
}
