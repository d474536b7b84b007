// Stand-in for Unity Ads (UnityEngine.Advertisements): no ad network is reached. An ad is ready
// once Initialize was called, and a shown ad ends at once with Advertisement.result (Finished
// unless a test sets another).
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
		public static ShowResult result = ShowResult.Finished;
		public static bool isShowing { get; private set; }

		public static void Initialize (string gameId, bool testMode) => initialized = true;
		public static bool IsReady (string placementId) => initialized;

		public static void Show (string placementId, ShowOptions options)
		{
			Host.Log.Add ("ad " + (placementId ?? "default"));
			isShowing = true;
			options.resultCallback?.Invoke (result);
			isShowing = false;
		}
	}
}
