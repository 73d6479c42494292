/*
 * Drives a stage-selection screen from progress saved in PlayerPrefs. Start first checks stages 1
 * to 9 in ascending order. For each stage whose NewLevelNSave key holds 1, it shows that stage's
 * text and image and hides all the others, so the screen opens on the highest unlocked stage.
 * Start also registers a click listener on each stage button. Each listener shows that stage's
 * pair, stores its number under IsLevelActived, and toggles the Image on the object named
 * Lock_Main_Page according to whether the stage is unlocked. Selected_Level is the state both
 * paths write: a stage number 1–9, or 100 or 200 when no unlocked stage is selected.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

public class Stages : MonoBehaviour {

	/// <summary>
	/// Only stage_1 through stage_9 get click listeners in Start, and each listener drives the
	/// stage with the same number.
	/// </summary>
	public Button start_stage,stage_Pre,stage_1,stage_2,stage_3,stage_4,stage_5,stage_6,stage_7,stage_8,stage_9;
	/// <summary>
	/// Per-stage text objects. Every selection, at startup or on click, activates exactly one of
	/// TXT_stage_1..9 and deactivates the other eight plus TXT_stage_Demo.
	/// </summary>
	public GameObject pic_load,TXT_stage_Demo,TXT_stage_1,TXT_stage_2,TXT_stage_3,TXT_stage_4,TXT_stage_5,TXT_stage_6,TXT_stage_7,TXT_stage_8,TXT_stage_9;
	/// <summary>
	/// Per-stage images, switched in lockstep with the matching TXT object, so the visible text and
	/// image always name the same stage.
	/// </summary>
	public GameObject IMG_stage_Demo,IMG_stage_1,IMG_stage_2,IMG_stage_3,IMG_stage_4,IMG_stage_5,IMG_stage_6,IMG_stage_7,IMG_stage_8,IMG_stage_9,Lock_Main_Page;
	/// <summary>
	/// Start overwrites this inspector default with 100 before anything else reads it. Values 1–9
	/// mean the matching unlocked stage is selected; 100 and 200 both lie outside that range.
	/// </summary>
	public int Selected_Level = 200;

	// Use this for initialization
	void Start () {
		
		// Set before the checks so that, when no NewLevelNSave key equals 1, Selected_Level ends
		// as 100. In that case no text or image is toggled and the scene's own visibility stays in
		// place.
		Selected_Level = 100;
		// PlayerPrefs.GetInt returns 0 for a key that was never saved, so a stage counts as
		// unlocked only when its key was stored as exactly 1. These checks run from 1 to 9, and
		// each later match overwrites the earlier one. For example, with NewLevel1Save and
		// NewLevel3Save both 1 and the rest unset, the screen ends on stage 3 with Selected_Level
		// 3. The lock image is not touched at startup.
		if (PlayerPrefs.GetInt("NewLevel1Save")==1) {
			
			TXT_stage_Demo.SetActive (false);
			TXT_stage_1.SetActive (true);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (true);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 1;
		}
		// Runs on each click of stage_1, not now. Where the registrations sit among the checks
		// does not matter; only the order of the unlock checks decides the opening stage.
		stage_1.onClick.AddListener(() =>{ 
			TXT_stage_Demo.SetActive (false);
			TXT_stage_1.SetActive (true);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (true);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			// The stage number is saved before the unlock check, so clicking a locked stage still
			// records it under IsLevelActived.
			PlayerPrefs.SetInt("IsLevelActived", 1);

			// The key is read again at click time, so a change to NewLevel1Save made after Start
			// is reflected here.
			if (PlayerPrefs.GetInt("NewLevel1Save")==1) {
				// GameObject.Find looks up by name and returns only active objects. An object
				// named Lock_Main_Page must therefore exist and be active at click time, or Find
				// returns null and GetComponent throws. Disabling only the Image component hides
				// the lock graphic while the object stays active and findable for later clicks.
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=1;
			}else{
				// For a locked stage, the lock graphic is shown and Selected_Level becomes 200. It
				// then holds no stage number, even though stage 1's text and image are now
				// visible.
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
				Selected_Level=200;
			}
		});

		// Same pattern for stage 2. Because this check runs after the stage 1 check, an unlocked
		// stage 2 replaces stage 1 as the opening selection.
		if (PlayerPrefs.GetInt("NewLevel2Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (true);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (true);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 2;
		}
		// Click handler for stage 2. Worked case: with NewLevel2Save unset, GetInt gives 0. The
		// click shows stage 2's text and image, stores 2 under IsLevelActived, enables the lock
		// image and sets Selected_Level to 200.
		stage_2.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (true);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (true);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);

			PlayerPrefs.SetInt("IsLevelActived", 2);
			if (PlayerPrefs.GetInt("NewLevel2Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=2;
			}else{
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
				Selected_Level=200;
			}
		});

		// Stage 3 check; it overrides stages 1 and 2 when its key is 1.
		if (PlayerPrefs.GetInt("NewLevel3Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (true);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (true);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 3;
		}
		// From here on, each click handler differs from stage 1's only in the stage number it
		// shows, stores and selects.
		stage_3.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (true);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (true);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			PlayerPrefs.SetInt("IsLevelActived", 3);

			if (PlayerPrefs.GetInt("NewLevel3Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=3;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});


		// With keys 1 through 4 all at 1, four consecutive blocks each rewrite all twenty objects.
		// Only this last block's result stays visible, with Selected_Level 4.
		if (PlayerPrefs.GetInt("NewLevel4Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (true);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (true);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 4;
		}
		// A click on an unlocked stage 4 hides the lock image and selects 4, whichever stage was
		// selected before.
		stage_4.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (true);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (true);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			PlayerPrefs.SetInt("IsLevelActived", 4);

			if (PlayerPrefs.GetInt("NewLevel4Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=4;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});

		// Stage 5 check; any higher stage that is also unlocked will override this result.
		if (PlayerPrefs.GetInt("NewLevel5Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (true);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (true);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 5;
		}
		// The click result depends only on NewLevel5Save at click time, not on Selected_Level or
		// on which stage Start opened on.
		stage_5.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (true);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (true);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);

			PlayerPrefs.SetInt("IsLevelActived", 5);

			if (PlayerPrefs.GetInt("NewLevel5Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=5;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});

		// Unlocking need not be contiguous. With only NewLevel6Save at 1, the earlier blocks are
		// skipped, and this block alone sets the visibility and a Selected_Level of 6.
		if (PlayerPrefs.GetInt("NewLevel6Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (true);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (true);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 6;
		}
		// Repeated clicks on this button repeat the same writes and leave the same state each
		// time.
		stage_6.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (true);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (true);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);

			PlayerPrefs.SetInt("IsLevelActived", 6);

			if (PlayerPrefs.GetInt("NewLevel6Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=6;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});

		// A value other than 1 in NewLevel7Save, such as 2, counts as locked because the test is
		// equality with 1.
		if (PlayerPrefs.GetInt("NewLevel7Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (true);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (true);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			Selected_Level = 7;
		}
		// After any click, IsLevelActived holds the number of the last stage button clicked,
		// whether that stage was locked or not.
		stage_7.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (true);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (true);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (false);
			PlayerPrefs.SetInt("IsLevelActived", 7);
			if (PlayerPrefs.GetInt("NewLevel7Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=7;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});

		// Stage 8 check; it replaces any lower unlocked stage as the opening selection.
		if (PlayerPrefs.GetInt("NewLevel8Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (true);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (true);
			IMG_stage_9.SetActive (false);
			Selected_Level = 8;
		}
		// Stage 8 handler; a locked stage 8 leaves its text and image visible with the lock
		// graphic shown over the same screen.
		stage_8.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (true);
			TXT_stage_9.SetActive (false);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (true);
			IMG_stage_9.SetActive (false);

			PlayerPrefs.SetInt("IsLevelActived", 8);

			if (PlayerPrefs.GetInt("NewLevel8Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=8;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		});

		// This is the last check, so an unlocked stage 9 wins the opening selection over every
		// lower stage.
		if (PlayerPrefs.GetInt("NewLevel9Save")==1) {
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (true);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (true);
			Selected_Level = 9;
		}
		// Stage 9 handler, following the same show, store, then lock-check order as the others.
		stage_9.onClick.AddListener(() =>{ 
			TXT_stage_1.SetActive (false);
			TXT_stage_2.SetActive (false);
			TXT_stage_3.SetActive (false);
			TXT_stage_4.SetActive (false);
			TXT_stage_5.SetActive (false);
			TXT_stage_6.SetActive (false);
			TXT_stage_7.SetActive (false);
			TXT_stage_8.SetActive (false);
			TXT_stage_9.SetActive (true);
			TXT_stage_Demo.SetActive (false);
			IMG_stage_Demo.SetActive (false);
			IMG_stage_1.SetActive (false);
			IMG_stage_2.SetActive (false);
			IMG_stage_3.SetActive (false);
			IMG_stage_4.SetActive (false);
			IMG_stage_5.SetActive (false);
			IMG_stage_6.SetActive (false);
			IMG_stage_7.SetActive (false);
			IMG_stage_8.SetActive (false);
			IMG_stage_9.SetActive (true);

			PlayerPrefs.SetInt("IsLevelActived", 9);

			// As in every handler, the lock Image's enabled flag follows the clicked stage's lock
			// state. Moving between locked and unlocked stages toggles it back and forth.
			if (PlayerPrefs.GetInt("NewLevel9Save")==1) {
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = false;
				Selected_Level=9;
			}else{
				Selected_Level=200;
				GameObject.Find ("Lock_Main_Page").GetComponent<Image> ().enabled = true;
			}
		
		});

	}
	
}
