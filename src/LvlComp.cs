/*
 * Runs the result screen after a level. Start reads the shared cleared flag, shows ads and then,
 * after a 1.1 s loading delay, the complete or fail panel. From there the buttons replay the
 * level, open level selection or return to scene 0. Each level button sets CurrLevel and the timer
 * in Utilz.ins, then shows an AdMob interstitial and loads scene 2. A level button does nothing
 * while its unlock flag is false.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;

public class LvlComp : MonoBehaviour
{

    public GameObject Fail_Levl, Comp_Levl, LevelSel, LoadingScreen;

    void Awake()
    {
        // Turned on in Awake so the loading panel covers the scene before Start decides which
        // result to show.
        LoadingScreen.SetActive(true);
       
    }

    void Start()
    {
        if (Time.timeScale != 1)
        {
            Time.timeScale = 1;
        }
        Comp_Levl.SetActive(false);
        Fail_Levl.SetActive(false);

        // Cleared and failed runs differ: success shows one native banner and prefers Unity Ads
        // over Heyzap, while failure shows three banners and prefers Heyzap.
        if (Utilz.ins.isCurrLevelCleared)
        {
            admob.Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_B_ID", "NativeB");
            if (Advertisement.IsReady("defaultZone"))
            {
                Advertisement.Show();
            }
            else if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
            }
            StartCoroutine(showComp());
        }
        else
        {
            admob.Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_B_ID", "NativeB");
            admob.Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_R_ID", "NativeR");
            admob.Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_RIGHT, 0, "YOUR_ADMOB_NATIVE_L_ID", "NativeL");
            if (HZInterstitialAd.IsAvailable())
            {
                HZInterstitialAd.Show();
            }
            else if (Advertisement.IsReady())
            {
                Advertisement.Show();
            }
            StartCoroutine(showfail());
        }
    }

    /// <summary>
    /// Both result coroutines wait 1.1 s in scaled time, which Start has just set back to 1 so the
    /// wait can end.
    /// </summary>
    IEnumerator showComp()
    {
        yield return new WaitForSeconds(1.1f);
        Comp_Levl.SetActive(true);
        LoadingScreen.SetActive(false);


    }
    IEnumerator showfail()
    {
        yield return new WaitForSeconds(1.1f);
        Fail_Levl.SetActive(true);
        LoadingScreen.SetActive(false);


    }

    public void LoadCurrLvl()
    {
        Application.LoadLevel(2);
    }

    /// <summary>
    /// Below level 10 it opens level selection and removes the two large native banners; at level
    /// 10 or above it returns to scene 0.
    /// </summary>
    public void LoadNextLevel()
    {
        if (Utilz.ins.CurrLevel < 10)
        {
            admob.Admob.Instance().removeNativeBanner("NativeL");
            admob.Admob.Instance().removeNativeBanner("NativeR");
            LevelSel.SetActive(true);
        }
        else if (Utilz.ins.CurrLevel >= 10)
        {
            Application.LoadLevel(0);
        }
    }
    public void LoadMainMenu()
    {
        Application.LoadLevel(0);
    }
    public void ShowHeyzappaddddd()
    {
        HZInterstitialAd.Show();
    }

    /// <summary>
    /// Hides level selection and shows the AdMob interstitial, then waits 1.6 s before loading
    /// scene 2; the caller has already turned on the loading screen.
    /// </summary>
    IEnumerator showAdmobNdLoadLvl()
    {
        LevelSel.SetActive(false);
        admob.Admob.Instance().showInterstitial();
        yield return new WaitForSeconds(1.6f);
        Application.LoadLevel(2);
    }
    public void Level_One()
    {
        // Level 1 has no unlock check. In time mode, Level_Controller.Awake sets its own value for
        // each level and replaces the timer set here whenever it runs.
        Utilz.ins.CurrLevel = 1;
        LoadingScreen.SetActive(true);
        if (Utilz.ins.TimeMode)
        {
            Utilz.ins.LevelTimer = 40;
        }
        StartCoroutine(showAdmobNdLoadLvl());
    }

    public void Level_Two()
    {
          // Ignores the press while level 2 is locked, so nothing changes and no ad shows.
          if (Utilz.ins.L2_Unlocked)
            {
        Utilz.ins.CurrLevel = 2;
        LoadingScreen.SetActive(true);
                // Here the coroutine starts before the timer is set; the order makes no difference
                // because its scene load comes at least 1.6 s later.
                StartCoroutine(showAdmobNdLoadLvl());
        if (Utilz.ins.TimeMode)
        {
            Utilz.ins.LevelTimer = 65;
        }
            }
        
    }
    public void Level_Three()
    {
        if (Utilz.ins.L3_Unlocked)
        {
        Utilz.ins.CurrLevel = 3;
        LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
        if (Utilz.ins.TimeMode)
        {
            Utilz.ins.LevelTimer = 80;
        }
        }
    }

    /// <summary>
    /// Levels 4 to 10 follow the same pattern, each with its own unlock flag and time budget.
    /// </summary>
    public void Level_4()
    {
        if (Utilz.ins.L4_Unlocked)
        {
            Utilz.ins.CurrLevel = 4;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 90;
            }
        }
    }

    public void Level_5()
    {
        if (Utilz.ins.L5_Unlocked)
        {
            Utilz.ins.CurrLevel = 5;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 110;
            }
        }
    }

    public void Level_6()
    {
        if (Utilz.ins.L6_Unlocked)
        {
            Utilz.ins.CurrLevel = 6;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 120;
            }
        }
    }

    public void Level_7()
    {
        if (Utilz.ins.L7_Unlocked)
        {
            Utilz.ins.CurrLevel = 7;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 125;
            }
        }
    }

    public void Level_8()
    {
        if (Utilz.ins.L8_Unlocked)
        {
            Utilz.ins.CurrLevel = 8;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 130;
            }
        }
    }

    public void Level_9()
    {
        if (Utilz.ins.L9_Unlocked)
        {
            Utilz.ins.CurrLevel = 9;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 140;
            }
        }
    }

    public void Level_10()
    {
        if (Utilz.ins.L10_Unlocked)
        {
            Utilz.ins.CurrLevel = 10;
            LoadingScreen.SetActive(true);
            StartCoroutine(showAdmobNdLoadLvl());
            if (Utilz.ins.TimeMode)
            {
                Utilz.ins.LevelTimer = 110;
            }
        }
    }

   


    /// <summary>
    /// Opens a store listing through the market: URI scheme; gotoCS opens the same listing.
    /// </summary>
    public void gotoPrado()
    {
        Application.OpenURL("market://details?id=com.example.gameone");
    }
    public void gotoParking()
    {
        Application.OpenURL("market://details?id=com.example.gametwo");
    }
    public void gotoCS()
    {
        Application.OpenURL("market://details?id=com.example.gameone");
    }
    public void gotoTaxi()
    {
        Application.OpenURL("market://details?id=com.example.gamethree");
    }
}
