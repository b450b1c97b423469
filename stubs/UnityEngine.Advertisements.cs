// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad server; each call prints one
// line, and an ad is ready once Initialize has run.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static bool initialized;

        public static void Initialize(string gameId)
        {
            Debug.Log("ad: unityads Initialize " + gameId);
            initialized = true;
        }

        public static bool IsReady(string placementId = null)
        {
            return initialized;
        }

        public static void Show()
        {
            Debug.Log("ad: unityads Show");
        }
    }
}
