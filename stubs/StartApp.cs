// Stand-in for the StartApp SDK: no ad server; each call prints one line.
using UnityEngine;

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void init()
        {
            Debug.Log("ad: startapp init");
        }

        public static void loadAd()
        {
            Debug.Log("ad: startapp loadAd");
        }

        public static void showAd()
        {
            Debug.Log("ad: startapp showAd");
        }

        public static void showSplash()
        {
            Debug.Log("ad: startapp showSplash");
        }
    }
}
