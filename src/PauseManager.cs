/*
 * Pauses and resumes play by flipping Time.timeScale between 0 and 1 while showing or hiding the
 * Canvas_Pause canvas, either from Escape in Update or from the public MainPause methods. It also
 * holds option flags that its small toggle methods flip; MainPauseInContinue applies the radar and
 * statistics flags on resume. Update also pulses the alpha of a private green colour while the
 * IsLevelActived preference is 0. Scene objects are looked up by name on each call, so they must
 * exist and be active.
 */
using UnityEngine;
using UnityEngine.UI;


public class PauseManager : MonoBehaviour 
{
	/// <summary>
	/// Whether Canvas_Pause is shown; it starts false, so the first flip shows the canvas.
	/// </summary>
	private bool enableCanvas;
	
	private  bool TempBool ;//برای استفاده در متد رنگ


	/// <summary>
	/// Copied to the sound source before it flips, so after each Mute call it holds the opposite of
	/// the source's enabled state.
	/// </summary>
	public bool MuteAllSound;
	/// <summary>
	/// Read by MainPauseInContinue to decide whether the radar drawer is enabled on resume.
	/// </summary>
	public bool RadarShowOnScreen;
    /// <summary>
    /// Read by MainPauseInContinue to show or hide the BtnSlider and Panel_Amar images.
    /// </summary>
    public bool AmarShowOnScreen;
    public bool BloodOnScreen;

    private Color Hu;
    /// <summary>
    /// Color32 stores alpha as a byte from 0 to 255.
    /// </summary>
    private Color32 rree;

    private Canvas canvas;

    private bool enableMusic = true;

    public bool Shoarha = true;//شرط بودن اجرای نمایش دقت و محاسبه دقت

	

	// Use this for initialization
	void Start () 
	{
        // Alpha 100 is a multiple of 5, so the 5-step changes land exactly on 0 and 255 and the
        // byte never wraps.
        rree = (Color32)Color.green;
        rree.a = 100;
	}
	
    //متد مخصوص تغییر رنگ راداری در بخش آموزش است
    void Update()
    {
        // GetInt returns 0 for a missing key, so the pulse also runs when the preference was never
        // set.
        if(PlayerPrefs.GetInt("IsLevelActived") == 0)
            {
                // TempBool holds the direction (false rises, true falls) and flips only at the
                // bounds; from 100 the alpha climbs to 255 in 31 frames, then falls to 0 in 51.
                if(rree.a <= 0)
                    TempBool = false;
                else
                    if(rree.a >= 255)
                        TempBool = true;
                if(!TempBool)
                    rree.a += 5;
                else
                    rree.a -= 5;
            }

        
        if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			// The flag flips first, so the canvas shows with the pause and hides with the resume.
			enableCanvas = !enableCanvas;
			// GameObject.Find only returns active objects, so Canvas_Pause must stay active with
			// only its Canvas component toggled.
			GameObject.Find("Canvas_Pause").GetComponent<Canvas>().enabled = enableCanvas;
			Pause();
		}
    }

	/// <summary>
	/// Same as MainPause, but TextOnOffOptions is also shown and hidden with the canvas.
	/// </summary>
	public void MainPause_In_Amoozeshi()
	{
		enableCanvas = !enableCanvas;
		GameObject.Find("Canvas_Pause").GetComponent<Canvas>().enabled = enableCanvas;
		GameObject.Find("TextOnOffOptions").GetComponent<Text>().enabled = enableCanvas;

		// These are set false on every call, whether the call pauses or resumes.
		GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled    = false;
		GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled         = false;
		GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled             = false;
		Pause();

		// When Escape was pressed this frame, the canvas and time scale are flipped a second time.
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			enableCanvas = !enableCanvas;
			GameObject.Find("Canvas_Pause").GetComponent<Canvas>       ().enabled = enableCanvas;
			GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled = false;
			GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>      ().enabled = false;
			GameObject.Find("RadarShower").GetComponent<TargetLock>          ().enabled = false;
			Pause();
		}
	}

	public void MainPause()  //برای مدت زمانی که هنوز در نوار اصلی هستیم
	{
		enableCanvas = !enableCanvas;
		GameObject.Find("Canvas_Pause").GetComponent<Canvas>().enabled = enableCanvas;

		GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled    = false;
		GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled         = false;
		GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled             = false;
		Pause();

		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			enableCanvas = !enableCanvas;
			GameObject.Find("Canvas_Pause").GetComponent<Canvas>       ().enabled = enableCanvas;
			GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled = false;
			GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>      ().enabled = false;
			GameObject.Find("RadarShower").GetComponent<TargetLock>          ().enabled = false;
			Pause();
		}
	}

    public void MainPauseInContinue() //برای مدتی که می خواهیم میانبر باشیم یعنی همون دکمه رفتن به نوار وضعیت حالت شماتیک
    {
        enableCanvas = !enableCanvas;
        GameObject.Find("Canvas_Pause").GetComponent<Canvas>().enabled = enableCanvas;

        // The radar drawer is enabled here and then overridden by RadarShowOnScreen, so the option
        // picked while paused takes effect.
        GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled = true;
        GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled = true;
        GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled = true;

        GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled = RadarShowOnScreen;

        GameObject.Find("BtnSlider").GetComponent<Image>().enabled = AmarShowOnScreen;
        GameObject.Find("Panel_Amar").GetComponent<Image>().enabled = AmarShowOnScreen;

        Pause();

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            enableCanvas = !enableCanvas;
            GameObject.Find("Canvas_Pause").GetComponent<Canvas>().enabled = enableCanvas;
            GameObject.Find("JoySickCirShower").GetComponent<JoystickCircle>().enabled = true;
            GameObject.Find("RadarShower").GetComponent<PelvoroDrawRadar>().enabled = true;
            GameObject.Find("RadarShower").GetComponent<TargetLock>().enabled = true;
            Pause();
        }
    }

	/// <summary>
	/// This only flips the flag; MainPauseInContinue applies it on the next resume.
	/// </summary>
	public void RadarEnable()
	{
		RadarShowOnScreen = !RadarShowOnScreen;
	}
	
	public void Blood_On_Screen()
	{
		BloodOnScreen = !BloodOnScreen;
	}

	public void Shoar_Ha()
	{
		Shoarha = !Shoarha;
	}

	public void AmarEnable()
	{
		AmarShowOnScreen = !AmarShowOnScreen;
	}

	public void Pause()
	{
		// Any non-zero scale goes to 0 and 0 goes back to 1, so a slowed game resumes at normal
		// speed.
		if(Time.timeScale == 0)
            Time.timeScale = 1;
        else
            Time.timeScale = 0;
	}

	public void Mute()
	{
		// With MuteAllSound false, the source is disabled and the flag becomes true.
		GameObject.Find("ShooterTankPowerFire").GetComponent<AudioSource>().enabled = MuteAllSound;
		MuteAllSound = !MuteAllSound;
	}

	public void GoToMainMennu()
	{
		// Loads the scene by name; it must be listed in the build settings.
		Application.LoadLevel("stages_UI");
	}

	public void Quit()
	{
		Application.Quit();
	}
}
