/*
 * Handles the menu buttons for a twelve-stage game. Start reads the "SavedLevel" progress from
 * PlayerPrefs and shows or hides each stage's lock image. The public methods switch scenes, most
 * of them after calling LoadingScreen46.show(), toggle a reset confirmation panel, and load a
 * stage only when the saved progress reaches it. ResetAllLevels writes progress back to stage 1
 * and reloads stages_UI, so Start applies the locks again.
 */
using UnityEngine;
using UnityEngine.UI;
public class ChangeLevelUI : MonoBehaviour {

    // Use this for initialization
    void Start() {
        // Selects quality level index 0, and the true argument applies expensive changes
        // immediately.
        QualitySettings.SetQualityLevel(0, true);

        if (PlayerPrefs.GetString("OpenAllStages") == "True") {//باز کدن همه ی مراحل
            // Records progress as 12, the highest stage the lock loops below handle, so every
            // stage counts as reached.
            PlayerPrefs.SetInt("SavedLevel", 12);
        }

        if (PlayerPrefs.HasKey("SavedLevel"))//در صورتی که که بازیگر مراحلی را کامل کنده باشد
        {

            int SavedLevel = PlayerPrefs.GetInt("SavedLevel");

            // For example, SavedLevel 4 hides the lock images of stages 1 to 4, and the next loop
            // shows those of stages 5 to 12. Objects named stage_1Locked to stage_12Locked must
            // exist and be active, or GameObject.Find returns null.
            for (int increment = 1; increment <= SavedLevel; increment++)//خاموش کردن قفل مراحل باز شده
            {
                UnityEngine.UI.Image Keilock = GameObject.Find("stage_" + increment.ToString() + "Locked").GetComponentInChildren<UnityEngine.UI.Image>();
                Keilock.enabled = false;
            }
            for (int increment = SavedLevel + 1; increment <= 12; increment++)//روشن کردن قفل مراحل باز نشده
            {
                UnityEngine.UI.Image Keilock = GameObject.Find("stage_" + increment.ToString() + "Locked").GetComponentInChildren<UnityEngine.UI.Image>();
                Keilock.enabled = true;
            }
        }
        else {
            // With no saved progress, stage 1 becomes the reached stage, and the lock images keep
            // their scene state on this run.
            PlayerPrefs.SetInt("SavedLevel", 1);
        }
       
    }

    // Update is called once per frame
    public void Update() {

    }
    public void Show_Kadr_Confirm_Reset()
    {
        // Only the components are toggled, not the GameObjects, so the objects stay active and
        // GameObject.Find can locate them again in Cancel_Kadr_Confirm_Reset.
        GameObject.Find("PanelReset").GetComponent<UnityEngine.UI.Image>().enabled = true;
        GameObject.Find("TextResetKadr").GetComponent<UnityEngine.UI.Text>().enabled = true;
        GameObject.Find("ButtonOkReset").GetComponent<UnityEngine.UI.Image>().enabled = true;
        GameObject.Find("ButtonCancelReset").GetComponent<UnityEngine.UI.Image>().enabled = true;
    }
    public void Cancel_Kadr_Confirm_Reset()
    {
        GameObject.Find("PanelReset").GetComponent<UnityEngine.UI.Image>().enabled = false;
        GameObject.Find("TextResetKadr").GetComponent<UnityEngine.UI.Text>().enabled = false;
        GameObject.Find("ButtonOkReset").GetComponent<UnityEngine.UI.Image>().enabled = false;
        GameObject.Find("ButtonCancelReset").GetComponent<UnityEngine.UI.Image>().enabled = false;
    }


    public void Btn_start()//برای رفتن مستقیم به مرحله بازی
    {
        LoadingScreen46.show();
        Application.LoadLevel("StageBuy");

    }
    public void about_us_main()
    {
        LoadingScreen46.show();
        Application.LoadLevel("about_us");

    }
    public void ResetAllLevels() { 
        PlayerPrefs.SetInt("NewLevel1Save", 1);
        PlayerPrefs.SetInt("SavedLevel", 1);
        // Reloading stages_UI makes Start run again, which shows the locks of stages 2 to 12.
        Application.LoadLevel("stages_UI");
    }
    public void Btn_quit()//برای خروج از بازی
    {

        Application.Quit();

    }

    public void Btn_Stages()//برای رفتن مرحله بازی
    {
       Application.LoadLevel("stages_UI");

    }
   public void LoadLevel(int LevelNumber)
    {

        // A stage loads only if saved progress reaches it. Level 1 is also let through by the next
        // check, even when no saved key exists.
        if (PlayerPrefs.HasKey("SavedLevel") && PlayerPrefs.GetInt("SavedLevel") >= LevelNumber)
        {
            LoadingScreen46.show();
            Application.LoadLevel("stage_" + LevelNumber.ToString());
        }
        

        if(LevelNumber==1){
            LoadingScreen46.show();
             Application.LoadLevel("stage_1");
       }

    }

    public void Btn_rahnama()
    {
        LoadingScreen46.show();
       Application.LoadLevel("rahnama");

    }
    public void Btn_sazandegan()
    {
        LoadingScreen46.show();
       Application.LoadLevel("sazandegan");

    }

    public void Btn_paus()
    {
        LoadingScreen46.show();
        Application.LoadLevel("Pause_scene");

    }

    public void Btn_main_munu()
    {
        LoadingScreen46.show();
       Application.LoadLevel("MY_UI");

    }

    public void Btn_main_munu_in_Stages()
    {
        LoadingScreen46.show();
       Application.LoadLevel("MY_UI");

    }
}
