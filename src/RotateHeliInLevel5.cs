/*
 * Each frame, orbits one object around a vertical axis through another object's position.
 */
using UnityEngine;

public class RotateHeliInLevel5 : MonoBehaviour {

    public GameObject Which_Go_Orbit;
    public GameObject Charkhesh_Hule;
    public int Speed=0;

	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
        // Speed is in degrees per second, so the default of 0 leaves it still.
        Which_Go_Orbit.transform.RotateAround(Charkhesh_Hule.transform.position, Vector3.up, Speed * Time.deltaTime);
    }
}
