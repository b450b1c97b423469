/*
 * Sets up and runs one gameplay level. Awake picks the level prefab and the time budget from the
 * shared Utilz.ins state. Start turns on the chosen bus and shows the camera after a short loading
 * screen, and Update counts down the optional timer. Pause and resume switch the bus and camera
 * off and on and set timeScale, and pause also tries one interstitial. When the level ends, the
 * shared state is serialized and scene 3 loads; setting IsLevelCompleted from outside has the same
 * effect.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using Heyzap;
using admob;
using StartApp;

public class Level_Controller : MonoBehaviour {
    /// <summary>
    /// Set in Awake so other scripts can reach the live controller.
    /// </summary>
    public static Level_Controller ins;
    public GameObject[] Levels;
    public GameObject MetroRed;
    public GameObject MetroBlue;
    public GameObject MetroYellow;
    public GameObject MCamera;
    public GameObject LoadingScr;
    public GameObject LevelComplete;
    public GameObject VehicleManager;
    public GameObject PauseGame;


    public Text timer;
    float counter;
    public bool IsLevelCompleted;

    public void gotoPrado()
    {
        Application.OpenURL("market://details?id=com.example.gameone");
    }

    public void gotoCS()
    {
        Application.OpenURL("market://details?id=com.example.gameone");
    }
	/// <summary>
	/// Removes the NativeB banner that the startup and result screens place.
	/// </summary>
	void Awake () {
        admob.Admob.Instance().removeNativeBanner("NativeB");
 
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        ins = this;
        LoadingScr.SetActive(true);
        // CurrLevel 1 to 10 maps to Levels[CurrLevel - 1]. For example, level 3 creates Levels[2]
        // and, in time mode, gets 65 s, replacing whatever the level menu set. Any other CurrLevel
        // creates nothing.
        if (Utilz.ins.CurrLevel == 1)
        {
            if(Utilz.ins.TimeMode){
                Utilz.ins.LevelTimer = 60;
            }
            Instantiate(Levels[0], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 2)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 55;
            }
            Instantiate(Levels[1], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 3)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 65;
            }
            Instantiate(Levels[2], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 4)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 50;
            }
            Instantiate(Levels[3], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 5)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 70;
            }
            Instantiate(Levels[4], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 6)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 75;
            }
            Instantiate(Levels[5], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 7)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 90;
            }
            Instantiate(Levels[6], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 8)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 85;
            }
            Instantiate(Levels[7], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 9)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 90;
            }
            Instantiate(Levels[8], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.CurrLevel == 10)
        {
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 80;
            }
            Instantiate(Levels[9], Vector3.zero, Quaternion.identity);
        }
        if (Utilz.ins.TimeMode) { 
            timer.gameObject.SetActive(true); 
        
        }else{
            timer.gameObject.SetActive(false); 
        }
       
    }

    void Start()
    {
        // Clears the other two native banners once the level is running.
        admob.Admob.Instance().removeNativeBanner("NativeL");
        admob.Admob.Instance().removeNativeBanner("NativeR");


        // Keeps the loading screen up for 0.6 s before turning the camera on; the
        // MCamera.SetActive(false) at the end of Start runs first, since the coroutine resumes
        // only after the wait.
        StartCoroutine(onCamSwitch());
        VehicleManager.SetActive(true);
        if (Utilz.ins.BusNo == 0)
        {         
            MetroRed.SetActive(true);
        }
        else if (Utilz.ins.BusNo == 1)
        {
            MetroYellow.SetActive(true);
        }
        else if (Utilz.ins.BusNo == 2)
        {
            MetroBlue.SetActive(true);
        }
     
        PauseGame.SetActive(false);
        MCamera.SetActive(false);
    }


    /// <summary>
    /// Tries Unity Ads, then Heyzap, then AdMob, and shows only the first that is ready before time
    /// is frozen.
    /// </summary>
    public void PauseGameNow()
    {
        if (Advertisement.IsReady("defaultZone"))
        {
            Advertisement.Show();
        }
        else if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();
        }
        else
        {
            Admob.Instance().showInterstitial();
        }
        PauseGame.SetActive(true);
        LoadingScr.SetActive(false);
        // A timeScale of zero also halts the level timer, because its Update branch skips counting
        // while time is frozen.
        Time.timeScale = 0;
        if (Utilz.ins.BusNo == 0)
        {
            MetroRed.SetActive(false);
        }
        if (Utilz.ins.BusNo == 1)
        {
            MetroYellow.SetActive(false);
        }
        if (Utilz.ins.BusNo == 2)
        {
            MetroBlue.SetActive(false);
        }
        MCamera.SetActive(false);
    }

    public void ResumeGameNow()
    {
        LoadingScr.SetActive(true);
        // The same delayed camera reveal as in Start; WaitForSeconds uses scaled time, so the wait
        // can only finish because timeScale is set back to 1 below in this same call.
        StartCoroutine(onCamSwitch());
        PauseGame.SetActive(false);
        Time.timeScale = 1;
        if (Utilz.ins.BusNo == 0)
        {
            MetroRed.SetActive(true);
        }
        if (Utilz.ins.BusNo == 1)
        {
            MetroYellow.SetActive(true);
        }
        if (Utilz.ins.BusNo == 2)
        {
            MetroBlue.SetActive(true);
        }
    }

    public void ReTryGameNow()
    {
        Application.LoadLevel(Application.loadedLevel);
    }

    public void GotoMainMenu()
    {
        Application.LoadLevel(0);
    }
    IEnumerator onCamSwitch()
    {
        yield return new WaitForSeconds(0.6f);
        MCamera.SetActive(true);
        LoadingScr.SetActive(false);
    }
 
  

    /// <summary>
    /// Raises the shared level index before loading scene 2, so the next Awake that reads CurrLevel
    /// sees the new value.
    /// </summary>
    public void LoadNextLevel()
    {
        LoadingScr.SetActive(true);
        Utilz.ins.CurrLevel++;
        Application.LoadLevel(2);
    }
	void Update () {



        if (Utilz.ins.TimeMode)
        {
            if (Time.timeScale != 0)
            {
                timer.text = Utilz.ins.LevelTimer.ToString();
                // counter adds up frame time, and past 1 s it is zeroed only when a second is
                // taken off; while stopBus is true it keeps growing, and the first free frame
                // takes off one second.
                counter += Time.deltaTime;
                if (counter > 1)
                {

                    if (Utilz.ins.LevelTimer > 0 && !BusController.stopBus)
                    {
                        Utilz.ins.LevelTimer--;
                        counter = 0;
                    }
                }

                // Running out of time marks the level as failed for the result screen.
                if (Utilz.ins.LevelTimer == 0)
                {
                    Utilz.ins.isCurrLevelCleared = false;
                    IsLevelCompleted = true;
                }
            }
        }

        if (IsLevelCompleted)
        {
            // Saves the shared state before leaving, then loads scene 3; the flag is cleared so no
            // later frame asks for the load again.
            Utilz.SerializeObject(Utilz.ins);
            
            Application.LoadLevel(3);
            IsLevelCompleted = false;
        }

	}

    

}
