using UnityEngine;

public class CamAnim : MonoBehaviour
{

	// Use this for initialization
	void Start ()
    {
        // Turns off the tank's child camera so it stops rendering alongside CameraAnim.
        GameObject.Find("ShooterTankPowerFire").GetComponentInChildren<Camera>().enabled = false;
        GameObject.Find("CameraAnim").GetComponent<Camera>().enabled = true;
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
