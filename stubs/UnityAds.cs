// Stand-in for Unity Ads (UnityEngine.Advertisements), an ad service that cannot be had here: no ad
// server; Show only says that a rewarded video played and hands back its result.
using System;

namespace UnityEngine.Advertisements {

    public static class Advertisement {
        /// <summary>
        /// The result Show hands back; only a test sets another.
        /// </summary>
        public static ShowResult showResult = ShowResult.Finished;

        public static bool isInitialized { get; private set; }

        public static void Initialize(string gameId) {
            isInitialized = true;
        }

        public static bool IsReady(string placementId) {
            return isInitialized;
        }

        public static void Show(string placementId, ShowOptions options) {
            Console.WriteLine("[ads] a rewarded video played (" + placementId + "): " + showResult);
            options.resultCallback(showResult);
        }
    }

    public class ShowOptions {
        public Action<ShowResult> resultCallback;
    }

    public enum ShowResult {
        Failed,
        Skipped,
        Finished
    }
}
