// Stand-in for Unity Ads (UnityEngine.Advertisements): an ad service that is never ready and shows
// nothing. Only a test's own call, Advertisement.MakeReady(placementId, result), readies one ad; the
// next Show of that placement then tells the listeners it started and ended with that result.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
    public enum ShowResult { Failed, Skipped, Finished }

    public interface IUnityAdsListener
    {
        void OnUnityAdsReady(string placementId);
        void OnUnityAdsDidError(string message);
        void OnUnityAdsDidStart(string placementId);
        void OnUnityAdsDidFinish(string placementId, ShowResult showResult);
    }

    public static partial class Advertisement
    {
        static readonly List<IUnityAdsListener> listeners = new List<IUnityAdsListener>();
        static readonly Dictionary<string, ShowResult> ready = new Dictionary<string, ShowResult>();

        public static void AddListener(IUnityAdsListener listener) => listeners.Add(listener);

        public static void Initialize(string gameId, bool testMode) { }

        public static bool IsReady(string placementId) => ready.ContainsKey(placementId);

        public static void Show(string placementId)
        {
            if (!ready.Remove(placementId, out ShowResult result)) return;
            foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsDidStart(placementId);
            foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsDidFinish(placementId, result);
        }

        // Test API: readies one ad of placementId, whose showing will end with result.
        public static void MakeReady(string placementId, ShowResult result)
        {
            ready[placementId] = result;
            foreach (IUnityAdsListener l in listeners.ToArray()) l.OnUnityAdsReady(placementId);
        }
    }
}
