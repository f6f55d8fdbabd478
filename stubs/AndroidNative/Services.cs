// Stands in for the Android native plug-in: analytics, AdMob, Google Play sign-in and games, and push.
// No service is reached; each call logs what it was asked.
using System;
using System.Collections;
using System.Collections.Generic;
using SA.Common.Pattern;
using UnityEngine;

public class AndroidGoogleAnalytics : Singleton<AndroidGoogleAnalytics>
{
	public void StartTracking () { Debug.Log ("Analytics: tracking started"); }
	public void SetTrackerID (string trackingID) { Debug.Log ("Analytics: tracker " + trackingID); }
	public void SendEvent (string category, string action, string label) { Debug.Log ("Analytics: " + category + " / " + action + " / " + label); }
}

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
	public bool ShowOnLoad = true;
	public void Show () { Debug.Log ("AdMob: banner shown"); }
	public void Hide () { Debug.Log ("AdMob: banner hidden"); }
}

public class AndroidAdMobController : Singleton<AndroidAdMobController>
{
	public void Init (string bannerId, string interstitialId) { Debug.Log ("AdMob: initialised " + bannerId + " " + interstitialId); }

	public GoogleMobileAdBanner CreateAdBanner (TextAnchor anchor, GADBannerSize size)
	{
		Debug.Log ("AdMob: banner " + size + " at " + anchor);
		return new GoogleMobileAdBanner ();
	}

	public void LoadInterstitialAd () { Debug.Log ("AdMob: interstitial loaded"); }
	/// <summary>
	/// This only logs, whether or not an ad was loaded; AdMob can show an interstitial only after
	/// one has loaded.
	/// </summary>
	public void ShowInterstitialAd () { Debug.Log ("AdMob: interstitial shown"); }
}

public class GoogleCloudMessageService : Singleton<GoogleCloudMessageService>
{
	public void Init () { Debug.Log ("Push: initialised"); }
}

public enum GPConnectionState { STATE_DISCONNECTED, STATE_CONNECTED }

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get { return code == 0; } }
	public int code;
}

// Signing in succeeds, and its result comes on the next frame.
public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	GPConnectionState state;
	event Action<GooglePlayConnectionResult> resultReceived;

	public static GPConnectionState State { get { return Instance.state; } }
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived { add { Instance.resultReceived += value; } remove { Instance.resultReceived -= value; } }

	public void Connect ()
	{
		Debug.Log ("Google Play: connecting");
		StartCoroutine (Connected ());
	}

	IEnumerator Connected ()
	{
		yield return null;
		state = GPConnectionState.STATE_CONNECTED;
		if (resultReceived != null)
			resultReceived (new GooglePlayConnectionResult ());
	}
}

// Remembers the achievements unlocked and the scores sent.
public class GooglePlayManager : Singleton<GooglePlayManager>
{
	internal readonly List<string> achievements = new List<string> ();
	internal readonly List<long> scores = new List<long> ();

	/// <summary>
	/// These only log, whereas the plug-in opens Google Play's own achievements and leaderboards
	/// screens.
	/// </summary>
	public void ShowAchievementsUI () { Debug.Log ("Google Play: achievements shown"); }
	public void ShowLeaderBoardsUI () { Debug.Log ("Google Play: leaderboards shown"); }

	public void UnlockAchievement (string achievementName)
	{
		achievements.Add (achievementName);
		Debug.Log ("Google Play: achievement " + achievementName);
	}

	public void SubmitScoreById (string leaderboardId, long score)
	{
		scores.Add (score);
		Debug.Log ("Google Play: score " + score + " to " + leaderboardId);
	}
}
