// Stand-in for the engine's ad service (UnityEngine.Advertisements): no ad is fetched or shown; Show
// answers at once with the result that a test chose, Finished unless told otherwise.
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
        static bool initialized;
        // Only a test's own call turns ads off or picks another result.
        public static bool ready = true;
        public static ShowResult result = ShowResult.Finished;
        public static string shownPlacement { get; private set; }

        public static bool isSupported => true;

        public static void Initialize(string gameId) => initialized = true;

        public static bool IsReady() => initialized && ready;
        // One switch serves every placement.
        public static bool IsReady(string placementId) => IsReady();

        public static void Show(string placementId, ShowOptions options)
        {
            shownPlacement = placementId;
            Debug.Log("Advertisement: " + placementId + " shown");
            options.resultCallback?.Invoke(result);
        }

        internal static void Reset()
        {
            initialized = false;
            ready = true;
            result = ShowResult.Finished;
            shownPlacement = null;
        }
    }
}
