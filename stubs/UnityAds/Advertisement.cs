// Stands in for Unity Ads (UnityEngine.Advertisements): no ad is shown; each call logs, and a shown ad is reported finished a frame later.
using System;
using System.Collections;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		static bool initialized;

		public static void Initialize (string appId, bool testMode)
		{
			initialized = true;
			Debug.Log ("Unity Ads: initialised " + appId + (testMode ? " in test mode" : ""));
		}

		public static bool IsReady () { return initialized; }

		public static void Show () { Debug.Log ("Unity Ads: video ad shown"); }

		public static void Show (string zoneId, ShowOptions options)
		{
			Debug.Log ("Unity Ads: " + zoneId + " shown");
			VideoPlayer.Instance.StartCoroutine (Played (options));
		}

		static IEnumerator Played (ShowOptions options)
		{
			yield return null;
			if (options.resultCallback != null)
				options.resultCallback (ShowResult.Finished);
		}
	}

	class VideoPlayer : SA.Common.Pattern.Singleton<VideoPlayer> { }
}
