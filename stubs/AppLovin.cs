// Stand-in for the AppLovin SDK (a class with no namespace): no ad server; each call prints one
// line.
using UnityEngine;

public static class AppLovin
{
    public static void SetSdkKey(string sdkKey)
    {
        Debug.Log("ad: applovin SetSdkKey " + sdkKey);
    }

    public static void InitializeSdk()
    {
        Debug.Log("ad: applovin InitializeSdk");
    }

    public static void PreloadInterstitial()
    {
        Debug.Log("ad: applovin PreloadInterstitial");
    }
}
