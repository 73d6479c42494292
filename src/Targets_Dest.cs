/*
 * Reacts to trigger volumes the object stays in. It flags a named point and a radar zone, shows an
 * explosion and the failed-mission screen on touching meidane_Min, and loads Stages_UI on touching
 * the target named after the Maghsadan count.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;



public class Targets_Dest : MonoBehaviour
{

	public GameObject Player;
	public Texture2D MaghsadIcon;
	public Texture2D ArrowMaghsadIcon;
	public Transform[] Maghsadan;
	GameObject temp_gameobject;
	public GameObject missile_explosion_effect;
	public bool EnterPointA, EnterRadarEnableCollider;
	bool Exploded;


	void OnTriggerStay (Collider colider)  {
		GameObject Finding = GameObject.Find ("PointA_Stg100");
		if(Finding != null){
			if (colider.gameObject.name == "PointA_Stg100") {
				EnterPointA = true;
			}
		}
		else if(Finding == null){
			EnterPointA = false;
		}


		if (colider.gameObject.name == "Point_RadarONStg100") {
			EnterRadarEnableCollider = true;
		}


		// The first touch of meidane_Min shows a 5-second explosion and starts the failure sequence;
		// staying in it adds nothing more.
		if (colider.gameObject.name == "meidane_Min" && !Exploded) {
			Exploded = true;
			temp_gameobject = (GameObject)Instantiate (missile_explosion_effect, gameObject.transform.position, gameObject.transform.rotation);
			Destroy (temp_gameobject, 5.0f);

			StartCoroutine (Takhir ());
		}

		if (colider.gameObject.name == "meidane_Min" && !Exploded) {
			Exploded = true;
			temp_gameobject = (GameObject)Instantiate (missile_explosion_effect, gameObject.transform.position, gameObject.transform.rotation);
			Destroy (temp_gameobject, 5.0f);

			StartCoroutine (Takhir ());
		}

		// The test does not depend on i, so only an object named Target__ plus the array length
		// (Target__3 for three entries) loads Stages_UI. With fewer than two entries the test
		// never runs.
		for (int i = 1; i < Maghsadan.Length; i++) {
			if (colider.gameObject.name == "Target__" + Maghsadan.Length.ToString()) {

				Application.LoadLevel ("Stages_UI");
			}
		}


	}

	/// <summary>
	/// After two seconds, shows the score canvas with the failed image in place of the passed one.
	/// timer2 then waits three more seconds before loading Stages_UI.
	/// </summary>
	IEnumerator Takhir(){

		yield return new WaitForSeconds (2.0f);
		GameObject.Find ("Canvas_Emtiazat").GetComponent<Canvas>().enabled=true;
		GameObject.Find ("Passed_Mission").GetComponent<Image>().enabled=false;
		GameObject.Find ("Failed_Mission").GetComponent<Image>().enabled=true;
		StartCoroutine(timer2());
	}


	IEnumerator timer2(){
		yield return new WaitForSeconds(3.0f);
		Application.LoadLevel ("Stages_UI");

	}
}
