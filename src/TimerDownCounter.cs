/*
 * Shows a per-second timer in this object's Text. Counting down, it restarts from MaxCount
 * whenever the Canvas_Emtiazat canvas is enabled. On reaching MinCount it hides all Canvas-tagged
 * canvases, shows the failed-mission score screen, disables the radar and joystick components and
 * loads stages_UI two seconds later. Counting up just ticks from MinCount to MaxCount.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TimerDownCounter : MonoBehaviour
{
	Text timerTxt;
	public bool Is_Count_UP;
	public int MinCount;
	public int MaxCount;
	public int StartRedNumber;
	public Color rang;
	// Use this for initialization
	void Start ()
	{

		timerTxt = gameObject.GetComponent<Text> ();
		StartCoroutine (StartTimer ());
		
	}
	void update(){
		gameObject.GetComponent<Text> ().text = timerTxt.ToString ();
	}

	IEnumerator StartTimer2(){
		yield return new WaitForSeconds (2);
		Application.LoadLevel("stages_UI");
	}

	IEnumerator StartTimer ()
	{
		if (!Is_Count_UP) {
			int timer = MaxCount;
			// With MaxCount 60 and MinCount 0, this shows 60 down to 0, one second apart.
			while (timer >= MinCount) {
				timerTxt.text = timer.ToString();
			yield return new WaitForSeconds (1);
				timer--;
						
				
				// If the score canvas is open before time runs out, hide the failed image and
				// restart.
				if(timer> MinCount&& GameObject.Find("Canvas_Emtiazat").GetComponent<Canvas>().enabled)
				{
					GameObject.Find("Failed_Mission").GetComponent<Image>().enabled= false;
					timer= MaxCount;
				}
				
				if(timer== MinCount)
				{
					foreach(GameObject go in GameObject.FindGameObjectsWithTag("Canvas"))
					{
						go.GetComponent<Canvas>().enabled= false;
					}
					GameObject.Find("Canvas_Emtiazat").GetComponent<Canvas>().enabled= true;
					GameObject.Find("Failed_Mission").GetComponent<Image>().enabled= true;
					GameObject.Find("Passed_Mission").GetComponent<Image>().enabled= false;
					GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled= false;
					GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled= false;
					GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled= false;
					StartCoroutine(StartTimer2());
				}
				
				// Below StartRedNumber the text turns red and enlarges.
				if (timer < StartRedNumber) 
				{
					timerTxt.color = Color.red;
					timerTxt.fontSize = 45; 
				}
			
				
			}
		}
		
		if(Is_Count_UP)
		{
			int timer = MinCount;
			
			while (timer <= MaxCount) 
			{			
				timerTxt.text = timer.ToString();
				yield return new WaitForSeconds (1);
				timer++;
				
				
			}
		}
		
	}

}
