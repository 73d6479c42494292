using UnityEngine;

public class SmokeTrail : MonoBehaviour {


	public ParticleSystem smokeTrailPrefab;

	ParticleSystem smoke;


	void Start () 
	{
		// One trail per rocket, spawned where the rocket starts.
		smoke = (ParticleSystem) Instantiate(smokeTrailPrefab, transform.position, Quaternion.identity);
	}
	
	// Update is called once per frame
	void Update () {
	}
}
