// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network. Ready once initialised; Show prints the
// placement and reports every ad as watched to the end.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        internal static bool initialized;

        public static void Initialize(string gameId, bool testMode) { initialized = true; }
        public static bool IsReady() { return initialized; }
        public static bool IsReady(string placementId) { return initialized; }

        public static void Show(string placementId, ShowOptions showOptions)
        {
            Console.WriteLine("ad: " + (placementId ?? "video"));
            showOptions?.resultCallback?.Invoke(ShowResult.Finished);
        }
    }
}
