// Stand-in for the Heyzap SDK: no ad server; each call prints one line. An interstitial is
// available between Fetch and Show; Show tells the display listener "show" then "hide", or
// "failed" when none was fetched.
using UnityEngine;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;

        public static void Start(string publisherId, int options)
        {
            Debug.Log("ad: heyzap Start " + publisherId + " " + options);
        }
    }

    public static class HZInterstitialAd
    {
        public delegate void AdDisplayListener(string adState, string adTag);

        static AdDisplayListener listener;
        static bool fetched;

        public static void SetDisplayListener(AdDisplayListener displayListener)
        {
            listener = displayListener;
        }

        public static void Fetch()
        {
            Debug.Log("ad: heyzap Fetch");
            fetched = true;
        }

        public static bool IsAvailable()
        {
            return fetched;
        }

        public static void Show()
        {
            Debug.Log("ad: heyzap Show");
            if (fetched)
            {
                fetched = false;
                listener?.Invoke("show", "");
                listener?.Invoke("hide", "");
            }
            else
            {
                listener?.Invoke("failed", "");
            }
        }
    }
}
