// Stand-in for the AdMob plug-in (namespace admob): no ad server; each call prints one line, and
// the interstitial is ready between loadInterstitial and showInterstitial.
using UnityEngine;

namespace admob
{
    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50);
        readonly int width, height;

        public AdSize(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        public override string ToString()
        {
            return width + "x" + height;
        }
    }

    public enum AdPosition
    {
        TOP_LEFT,
        TOP_RIGHT,
        BOTTOM_LEFT,
        BOTTOM_RIGHT
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        bool interstitialReady;

        public static Admob Instance()
        {
            return instance;
        }

        public void setTesting(bool testing)
        {
            Debug.Log("ad: admob setTesting " + testing);
        }

        public void initAdmob(string bannerId, string interstitialId)
        {
            Debug.Log("ad: admob initAdmob " + bannerId + " " + interstitialId);
        }

        public void loadInterstitial()
        {
            Debug.Log("ad: admob loadInterstitial");
            // The interstitial is ready as soon as this returns, where the plug-in fetches it from
            // the ad server and may not have one ready.
            interstitialReady = true;
        }

        public bool isInterstitialReady()
        {
            return interstitialReady;
        }

        public void showInterstitial()
        {
            Debug.Log("ad: admob showInterstitial");
            interstitialReady = false;
        }

        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName)
        {
            Debug.Log("ad: admob showBannerRelative " + size + " " + position + " " + marginY + " " + instanceName);
        }

        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string unitId, string instanceName)
        {
            Debug.Log("ad: admob showNativeBannerRelative " + size + " " + position + " " + marginY + " " + unitId + " " + instanceName);
        }

        public void removeNativeBanner(string instanceName)
        {
            Debug.Log("ad: admob removeNativeBanner " + instanceName);
        }
    }
}
