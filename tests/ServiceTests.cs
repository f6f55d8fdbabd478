/*
 * Calls UDServices' static methods through the runner's "call" command and reads the log line each
 * service prints. It then plays the test scene's cinematic with waits and a key press. Results
 * that arrive later, the sign-in and the video callback, are checked both before and after a short
 * wait.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// UDServices' static calls and the test scene's cinematic.
public class ServiceTests
{
	[Fact]
	public void GooglePlaySignsInAndTakesAchievementsAndScores ()
	{
		using (Session s = new Session ()) {
			// Sign-in reports connected only after a wait, so the first query still returns False.
			Assert.Contains ("False", s.Do ("call GPSSignIn", "call IsGPSConnected"));
			Assert.Contains ("Connected!", s.Do ("wait 0.1"));
			Assert.Contains ("True", s.Do ("call IsGPSConnected"));
			s.Do ("call ShowAchievementUI", "call ShowLeaderboardUI", "call UnlockAchievement ach_winner", "call SubmitLeaderboardScore 42");
			Assert.Contains ("Google Play: achievements shown", s.Output);
			Assert.Contains ("Google Play: leaderboards shown", s.Output);
			Assert.Contains ("ach_winner", GooglePlayManager.Instance.achievements);
			Assert.Contains (42, GooglePlayManager.Instance.scores);
		}
	}

	[Fact]
	public void AdsShowInterstitialsVideosAndTheBanner ()
	{
		using (Session s = new Session ()) {
			// Sixty calls put both a Unity Ads video and an AdMob interstitial into the log.
			for (int i = 0; i < 60; i++)
				s.Do ("call ShowInterstitial");
			Assert.Contains ("Unity Ads: video ad shown", s.Output);
			Assert.Contains ("Analytics: Watched video  /  / ", s.Output);
			Assert.Contains ("AdMob: interstitial shown", s.Output);
			Assert.Contains ("True", s.Do ("call ShowUnityVideoAd"));
			ShowResult? seen = null;
			// The callback does not run inside the call; it delivers Finished after the next short
			// wait.
			Assert.True (UDServices.ShowUnityVideoAd (result => seen = result));
			Assert.Null (seen);
			s.Do ("wait 0.02");
			Assert.Equal (ShowResult.Finished, seen);
			s.Do ("call ShowBanner", "call HideBanner");
			Assert.Contains ("AdMob: banner shown", s.Output);
			Assert.Contains ("AdMob: banner hidden", s.Output);
		}
	}

	[Fact]
	public void TheCinematicQueuesClipsThenSnowThenTexts ()
	{
		using (Session s = new Session ()) {
			string start = s.Do ("scene test", "screen");
			Assert.Contains ("Mo: 1, then 2, then 1", start);
			Assert.Contains ("Ki: 11, then 21, then 11", start);
			// The shadow's rotation is set again on the next frame, so clearing it here shows the
			// value it is held to.
			s.Cinematic.Shadows[1].rotation = Quaternion.identity;
			Assert.Contains ("Shadows[1]: (0.00, 0.00, 0.00) rotation (118.00, -180.00, -1.50)", s.Do ("wait 0.02", "screen"));
			s.Do ("wait 3");
			Assert.Equal (3, s.Cinematic.i);
			// After W is pressed the index stays at 3, and the second snow starts between 3.8 s
			// and 4 s later.
			s.Do ("key W", "wait 3.8");
			Assert.Equal (3, s.Cinematic.i);
			Assert.DoesNotContain ("Snows[0]: playing", s.Do ("screen"));
			Assert.Contains ("Snows[1]: playing", s.Do ("wait 0.2", "screen"));
			string first = s.Do ("wait 8.6", "screen");
			Assert.Contains ("GameTexts[0]: (0.00, -0.68, 0.00)", first);
			Assert.Contains ("GameTexts[1]: (0.00, 0.00, 0.00)", first);
			Assert.Contains ("GameTexts[1]: (0.00, -0.83, 0.00)", s.Do ("wait 2", "screen"));
		}
	}
}
