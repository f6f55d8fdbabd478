/*
 * Drives the store scene through Session command strings (scene, tap, key, wait, screen) and
 * checks both the rendered screen text and the static GameConstants and PlayerPrefs state it
 * changes. Each test opens its own Session in a using block. Values are set before the scene
 * loads, so the screen reflects them. The later tests depend on a fresh session starting with zero
 * coins and every upgrade at level 0.
 */
using UnityEngine;
using Xunit;

public class StoreTests
{
	[Fact]
	public void TheStoreOpensOnTheCoinsTabWithTheNextPrices ()
	{
		using (Session s = new Session ()) {
			// Magnet level 2 should show slots 0 and 1 and price the next step at 1000. Jump level
			// 5 is the maximum, so its price text and upgrade button are hidden.
			GameConstants.MagnetPowerLevel = 2;
			GameConstants.JumpPowerLevel = 5;
			GameConstants.IsDealPurchased = true;
			GameConstants.TotalCoins = 1234;
			string store = s.Do ("scene Store language=English", "screen");
			// Multiplier is left at level 0, so its text shows the first price of 200 and none of
			// its slots are listed.
			Assert.Contains ("UpgradeTexts[0]: 1000", store);
			Assert.Contains ("UpgradeTexts[2]: 200", store);
			Assert.DoesNotContain ("UpgradeTexts[1]", store);
			Assert.False (s.Store.UpgradeButton[1].gameObject.activeSelf);
			Assert.Contains ("MagnetSlots[1]: UpgradeSpot2", store);
			Assert.DoesNotContain ("MagnetSlots[2]", store);
			Assert.Contains ("JumpSlots[4]: UpgradeSpot2", store);
			Assert.DoesNotContain ("MultiplierSlots[0]", store);
			// With no tab tapped, the coins panel (index 1) is the one listed as shown.
			Assert.Contains ("Panels[1]: shown", store);
			Assert.DoesNotContain ("Panels[0]", store);
			Assert.Contains ("coinsText: 1234", store);
			// IsDealPurchased set above is expected to disable the unlock-all button.
			Assert.False (s.Store.AllUnlockImage.GetComponent<tk2dButton> ().enabled);
			// Reloading the scene in another language only changes the text; the asserted string
			// is compared as it stands.
			Assert.Contains ("CommonStoreText[1]: flDds", s.Do ("scene Store language=Hindi", "screen"));
		}
	}

	[Fact]
	public void UpgradesPayTheNextSlotUpToLevelFive ()
	{
		using (Session s = new Session ()) {
			// The Magnet upgrade from level 0 costs 250, leaving 300 - 250 = 50 coins. The 50 left
			// is then too little for Jump's 250.
			GameConstants.TotalCoins = 300;
			GameConstants.MultiplierLevel = 4;
			s.Do ("scene Store language=English");
			string upgraded = s.Do ("tap UpgradeMagnet", "screen");
			Assert.Contains ("CommonPopupText: Upgrade Successfull", upgraded);
			Assert.Contains ("MagnetSlots[0]: UpgradeSpot2", upgraded);
			Assert.Contains ("UpgradeTexts[0]: 600", upgraded);
			Assert.Equal (1, GameConstants.MagnetPowerLevel);
			Assert.Equal (50, GameConstants.TotalCoins);
			Assert.Contains ("CommonPopupText: Not Enough coins", s.Do ("tap UpgradeJump", "screen"));
			Assert.Equal (0, GameConstants.JumpPowerLevel);

			// Multiplier from 4 to 5 costs 4000, so 10000 becomes 6000. Level 5 hides that button,
			// and a further tap only shows the coins message without charging.
			GameConstants.TotalCoins = 10000;
			string maxed = s.Do ("tap UpgradeMultiplier", "screen");
			Assert.Equal (5, GameConstants.MultiplierLevel);
			Assert.Equal (6000, GameConstants.TotalCoins);
			Assert.DoesNotContain ("UpgradeTexts[2]", maxed);
			Assert.False (s.Store.UpgradeButton[2].gameObject.activeSelf);
			Assert.Contains ("CommonPopupText: Not Enough coins", s.Do ("tap UpgradeMultiplier", "screen"));
			Assert.Equal (5, GameConstants.MultiplierLevel);
			Assert.Equal (6000, GameConstants.TotalCoins);
			// Jump at level 0 still costs 250, which takes the balance from 6000 to 5750.
			s.Do ("tap UpgradeJump");
			Assert.Equal (1, GameConstants.JumpPowerLevel);
			Assert.Equal (5750, GameConstants.TotalCoins);
		}
	}

	[Fact]
	public void TabsSwitchPanelsAndEscapeHidesThePopupElseGoesToTheMenu ()
	{
		using (Session s = new Session ()) {
			s.Do ("scene Store language=English", "tap ButtonActions OpenUpgrades");
			Assert.Contains ("Panels[0]: shown", s.Do ("screen"));
			// The tab for the open panel is disabled, so it can't be tapped again.
			Assert.False (s.Store.PanelsTabs[0].enabled);
			Assert.True (s.Store.PanelsTabs[1].enabled);
			Assert.Contains ("Panels[2]: shown", s.Do ("tap ButtonActions OpenDeals", "screen"));
			Assert.Contains ("Panels[1]: shown", s.Do ("tap ButtonActions Opencoins", "screen"));
			s.Do ("tap UpgradeMagnet");
			// The first Escape only closes the popup opened by the failed-or-successful upgrade;
			// the second leaves for Intro.
			Assert.DoesNotContain ("CommonPopupText", s.Do ("key Escape", "screen"));
			Assert.Contains ("Scene: Intro", s.Do ("key Escape"));
			Assert.Contains ("Scene: Intro", s.Do ("scene Store", "tap ButtonActions Menu"));
		}
	}

	[Fact]
	public void TheCoinPackAndUnlockAllButtons ()
	{
		using (Session s = new Session ()) {
			s.Do ("scene Store language=English");
			// Starting from zero, the packs add 1000 and then 15000, for 16000 in total.
			Assert.Contains ("coinsText: 1000", s.Do ("tap ButtonActions PackOf1000", "screen"));
			Assert.Contains ("CommonPopupText: Purchase Successfull", s.Do ("tap ButtonActions PackOf15000", "screen"));
			Assert.Equal (16000, GameConstants.TotalCoins);
			s.Do ("tap ButtonActions UnlockAll");
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCKED_50"));
			Assert.False (s.Store.AllUnlockImage.GetComponent<tk2dButton> ().enabled);
		}
	}

	[Fact]
	public void PurchasesGoToBillingWhichAnswersUnpaid ()
	{
		using (Session s = new Session ()) {
			// A failed billing answer must leave the balance at 0.
			s.Do ("wait 0.1", "scene Store language=English");
			string failed = s.Do ("tap PurchaseProduct com.peltavia.coinpack2", "wait 0.1", "screen");
			Assert.Contains ("CommonPopupText: Purchase Failed", failed);
			Assert.Equal (0, GameConstants.TotalCoins);

			// Once the client reports paid, the same product succeeds, is consumed, and adds 3000
			// coins.
			AndroidInAppPurchaseManager.Client.paid = true;
			string paid = s.Do ("tap PurchaseProduct com.peltavia.coinpack2", "wait 0.1", "screen");
			Assert.Contains ("CommonPopupText: Purchase Successfull", paid);
			Assert.Contains ("Billing: consume com.peltavia.coinpack2", paid);
			Assert.Equal (3000, GameConstants.TotalCoins);
			// The unlock-all product sets the deal flag and unlocks level 50.
			s.Do ("tap PurchaseProduct com.peltavia.unlockall", "wait 0.1");
			Assert.True (GameConstants.IsDealPurchased);
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCKED_50"));
		}
	}
}
