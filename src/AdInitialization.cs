/*
 * Runs once when its object wakes. It restores normal time flow, starts each advertising library
 * (AdMob, Unity Ads, Heyzap, StartApp, AppLovin), preloads interstitials and places the AdMob
 * banners. Two timed Invoke calls then try an interstitial after five seconds and load the next
 * scene after six. The public methods let other code show the top-left banner again or remove a
 * native banner by name.
 */
using UnityEngine;
using admob;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class AdInitialization : MonoBehaviour
{
    void Awake()
    {
        // A previous scene may have left timeScale at 0, and Invoke delays run on scaled time, so
        // without this reset neither timed call would fire.
        Time.timeScale = 1;
        Invoke("ShowNextLevel", 6);

        Admob.Instance().setTesting(false);
        Admob.Instance().initAdmob("YOUR_ADMOB_BANNER_ID", "YOUR_ADMOB_INTERSTITIAL_ID");

        Admob.Instance().loadInterstitial();
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
        Admob.Instance().showNativeBannerRelative(new AdSize(280, 80), AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_B_ID", "NativeB");
        Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_LEFT, 0, "YOUR_ADMOB_NATIVE_R_ID", "NativeR");
        Admob.Instance().showNativeBannerRelative(new AdSize(280, 250), AdPosition.BOTTOM_RIGHT, 0, "YOUR_ADMOB_NATIVE_L_ID", "NativeL");
        /////////UNITY ADS///////////////
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
        //////////heyzap///////////////
        Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
        Heyzap.HZInterstitialAd.Fetch();
        ///////////////startapp///////////////////
        StartApp.StartAppWrapper.init();
        StartApp.StartAppWrapper.loadAd();
        ///////////////applovin ///////////////
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();


       
        // Fires at 5 s, one second before the 6 s scene change queued at the top of Awake.
        Invoke("ShowInterstitial", 5f);

    }

    void ShowNextLevel()
    {
        // Loads the scene whose build index follows the current one.
        Application.LoadLevel(Application.loadedLevel + 1);

    }
    void ShowInterstitial()
    {
        // Falls back to a StartApp splash while the AdMob interstitial is still loading.
        if (Admob.Instance().isInterstitialReady())
        {
            Admob.Instance().showInterstitial();
        }
        else
        {
            StartApp.StartAppWrapper.showSplash();
        }
    }
    public void func1()
    {
        Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_LEFT, 0, "defaultBanner");
    }
    public void func5()
    {

    }
    public void func6()
    {
        Admob.Instance().removeNativeBanner("defaultNativeBanner");
    }
}
