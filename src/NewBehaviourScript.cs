using UnityEngine;

/// <summary>
/// This is an empty component, so attaching it adds no behaviour.
/// </summary>
public class NewBehaviourScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
