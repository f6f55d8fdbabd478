/*
 * Waits out the splash scene and checks the stored defaults, the launch counter and the services
 * started at launch. A Session built with false keeps the previous PlayerPrefs, so the second
 * launch sees the counter and energy left by the first.
 */
using UnityEngine;
using Xunit;

public class SplashTests
{
	[Fact]
	public void FirstLaunchWritesTheDefaultsAndEveryLaunchCounts ()
	{
		using (Session s = new Session ()) {
			// The intro opens about five seconds in, right after the start-up analytics event.
			Assert.DoesNotContain ("Scene: Intro", s.Do ("wait 4.9"));
			Assert.Contains ("Analytics: Game / Started game for / 1", s.Do ("wait 0.2"));
			Assert.Contains ("Scene: Intro", s.Do ("wait 0.5"));
			Assert.Contains ("Push: initialised", s.Output);
			Assert.Equal (100, GameConstants.EnergyLevel);
			Assert.Equal (0, GameConstants.MagnetPowerLevel);
			Assert.True (GameConstants.IsSoundEnabled);
			Assert.Equal ("Ki", GameConstants.CurrentCharacter);
			Assert.False (GameConstants.IsTutorialOver);
			Assert.Equal (100, GameConstants.USANextBonusDistance);
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCKED_1"));
			Assert.Equal ("", GameConstants.CurrentLanguage);
			Assert.Equal (5, GameConstants.InterstitialInterval);
			Assert.Equal (1, GameConstants.PlayCounter);
			GameConstants.EnergyLevel = 40;
		}
		using (Session s = new Session (false)) {
			Assert.Equal (2, GameConstants.PlayCounter);
			Assert.Equal (40, GameConstants.EnergyLevel);
		}
	}

	[Fact]
	public void ServicesStartAndRestoreABoughtUnlockAll ()
	{
		using (Session s = new Session ()) {
			s.Do ("wait 0.1");
			foreach (string started in new[] { "Analytics: tracker UA-00000000-0", "Unity Ads: initialised", "Billing: connected", "Billing: 5 products retrieved",
				"AdMob: banner BANNER at UpperCenter", "AdMob: interstitial loaded", "Chartboost: interstitial cached" })
				Assert.Contains (started, s.Output);
			Assert.False (UDServices.Banner.ShowOnLoad);
			Assert.False (GameConstants.IsDealPurchased);
			Assert.False (PlayerPrefs.HasKey ("LEVEL_UNLOCKED_2"));
		}
		using (Session s = new Session ()) {
			// The unlock-all product is added to the billing inventory before the start-up wait,
			// so the launch restores it. It marks the deal purchased, unlocks level 50 and marks
			// that level's unlock animation as shown.
			AndroidInAppPurchaseManager.Client.Inventory.purchased.Add ("com.peltavia.unlockall");
			s.Do ("wait 0.1");
			Assert.True (GameConstants.IsDealPurchased);
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCKED_50"));
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCK_ANIM_SHOWN_50"));
		}
	}
}
