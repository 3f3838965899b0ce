// Stand-in for the Unity Ads plug-in (not its code): no ad network is reached. An ad "shown" is
// printed, and the rewarded one answers with Finished, or with what a test set beforehand.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Failed, Skipped, Finished
    }

    public class ShowOptions
    {
        public Action<ShowResult> resultCallback;
    }

    public static class Advertisement
    {
        public static bool isSupported = true;
        public static bool isInitialized;
        public static ShowResult answer = ShowResult.Finished;   // stand-in only: what the viewer does

        public static void Initialize(string gameId, bool testMode = false)
        {
            isInitialized = true;
        }

        public static bool IsReady(string zone = null)
        {
            return isInitialized;
        }

        public static void Show(string zone = null, ShowOptions options = null)
        {
            Console.WriteLine("Unity Ads: " + (zone ?? "video") + " ad shown");
            options?.resultCallback?.Invoke(answer);
        }
    }
}
