/*
 * Drives a Session through runs and checks what each pickup changes: the static counters on Player
 * and GameConstants, the printed screen and the service log lines. Most tests enter a run with
 * Session.Start, which marks the tutorial over and waits one second. Power-ups are collected
 * through Session.Take. The statics are shared across the process, so each test sets the counters
 * it depends on before it acts.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// What the player runs into: coins, power-ups, the bonus flight, level items and trivia.
public class PickupTests
{
	[Fact]
	public void StarsAddRunAndBankCoinsAndCompleteTheCoinMission ()
	{
		using (Session s = new Session ().Start (13, "London")) {
			// Two coins short of 5000: the first star leaves 4999, and the second reaches 5000,
			// which is where ach_star_collector is reported.
			GameConstants.TotalCoins = 4998;
			s.Do ("hit star");
			Assert.Equal (1, Player.StarCounts);
			Assert.Equal (4999, GameConstants.TotalCoins);
			Assert.Contains ("Google Play: achievement ach_star_collector", s.Do ("hit star"));
			Assert.Contains ("coinsText: 5000", s.Do ("screen"));
			// Stars 2 to 35 bring the run to 36 stars. The mission needs more than 36, so it stays
			// open until the 37th star below.
			for (int i = 2; i < 36; i++)
				s.Do ("hit star");
			Assert.False (GameConstants.GetMission1Completed (13));
			Assert.Contains ("MissionCompleteText: Collect more than 36 coins - ^CFFFF00FF Completed", s.Do ("hit star", "screen"));
			Assert.True (GameConstants.GetMission1Completed (13));
			Assert.False (GameConstants.GetMissionsCompleted (13));
		}
	}

	[Fact]
	public void PowerupsLastByTheirUpgradeLevelWithAShrinkingBar ()
	{
		using (Session s = new Session ().Start (14, "London")) {
			// At upgrade level 1 the magnet lasts about ten seconds from the last pickup. It is
			// still active 9.8 s after the second take and gone 0.3 s later.
			GameConstants.MagnetPowerLevel = 1;
			s.Take ("Magnet");
			Assert.Contains ("CharTutDialogs: This power-up will attract all nearby coins", s.Do ("wait 0.1", "screen"));
			Assert.Equal (0, Time.timeScale);
			Assert.DoesNotContain ("TutorialPopup", s.Do ("wait 3", "screen"));
			Assert.Equal (1, Time.timeScale);
			s.Do ("wait 5");
			Assert.InRange (s.Player.PowerupBars[0].dimensions.x, 500, 700);
			s.Take ("Magnet");
			// Taking a second magnet while one is active restarts its timer, so the bar grows back
			// from roughly 500–700 to 1050–1100.
			Assert.InRange (s.Player.PowerupBars[0].dimensions.x, 1050, 1100);
			s.Do ("wait 9.8");
			Assert.True (Player.IsMagnetActive);
			Assert.False (GameConstants.GetMission3Completed (14));
			string over = s.Do ("wait 0.3", "screen");
			Assert.False (Player.IsMagnetActive);
			Assert.DoesNotContain ("PowerupBars[0]", over);
			// The power-up mission is credited when the power-up ends, not when it is taken.
			Assert.Contains ("Collect 1 power-ups - ^CFFFF00FF Completed", over);

			// With the multiplier tutorial marked shown, time keeps running. HUD item 7 still
			// shows at 4.9 s, and the multiplier is back to 1 at 5.1 s.
			GameConstants.IsMultiplierTutShown = true;
			s.Take ("Twox");
			Assert.Equal (2, Player.ScoreMultiplier);
			Assert.Contains ("HudObjects[7]: shown", s.Do ("wait 4.9", "screen"));
			s.Do ("wait 0.2");
			Assert.Equal (1, Player.ScoreMultiplier);
		}
	}

	[Fact]
	public void TheBonusItemFliesFiveSecondsThenLands ()
	{
		using (Session s = new Session ()) {
			GameConstants.IsTutorialOver = true;
			GameConstants.IsFlyingTutShown = true;
			GameConstants.AfricaNextBonusDistance = 1;
			s.Do ("scene Game level=3 city=Africa language=English character=Mo", "tap ButtonActions StartGame", "wait 1");
			s.Do ("hit BonusItem");
			Assert.Equal (2, GameConstants.TotalAfricaItemsCollected);
			Assert.True (Player.IsInvincibilityActive);
			Assert.Equal (0.5f, Player.GameSpeed);
			int score = Player.score;
			string flying = s.Do ("wait 1", "screen");
			// In flight the score rises by 6 in one second, against 10 in five seconds on foot.
			// Meanwhile the speed is held at 0.5 and the player rides at height 1.9.
			Assert.Equal (score + 6, Player.score);
			Assert.DoesNotContain ("CityElements", flying);
			Assert.Equal (1.9f, s.Player.transform.position.y, 2);

			string landed = s.Do ("wait 4.1", "screen");
			Assert.Equal (0.225f, Player.GameSpeed);
			Assert.Equal (1, Player.ScoreMultiplier);
			Assert.Contains ("CityElements: Africa", landed);
			Assert.True (Player.IsInvincibilityActive);
			s.Do ("wait 2.7");
			Assert.False (Player.IsInvincibilityActive);
			Assert.Equal (0, s.Player.transform.position.y, 2);
		}
	}

	[Fact]
	public void LevelItemsCountTowardTheTargetAndCompleteMissionTwo ()
	{
		using (Session s = new Session ().Start (2)) {
			// Level 2 wants three items, so one item leaves mission 2 open. Level 1 below wants
			// one, so the same pickup completes it.
			Assert.Contains ("CollectibleText: 1/3", s.Do ("wait 7.5", "hit Collectible", "screen"));
			Assert.False (GameConstants.GetMission2Completed (2));
		}
		using (Session s = new Session ().Start (1)) {
			Assert.Contains ("CollectibleText: 0/1", s.Do ("screen"));
			string done = s.Do ("wait 7.5", "hit Collectible", "screen");
			Assert.Contains ("CollectibleText: 1/1", done);
			Assert.Contains ("MissionCompleteText: Collect 1 Egg - ^CFFFF00FF Completed", done);
			Assert.True (GameConstants.GetMission2Completed (1));
			Assert.DoesNotContain ("Pickup Collectible", s.Do ("wait 8", "screen"));
		}
	}

	[Fact]
	public void TriviaAsksAboutTheCityAndPaysForTheAnswer ()
	{
		using (Session s = new Session ().Start (2, "Rio")) {
			// With 24 correct answers already counted, this correct answer is the one that reports
			// ach_super_smart.
			GameConstants.TotalCorrectTrivia = 24;
			string asked = s.Do ("wait 28.5", "hit Chatur", "wait 0.2", "screen");
			Assert.Contains ("PopupTrivia: shown", asked);
			Assert.Matches ("PopupTriviaTexts\\[0\\]: Where (is the Olympic torch|are the Olympics)\\?", asked);
			Assert.Contains ("PopupTriviaTexts[1]: Show Answer", asked);
			Assert.Equal (0, Player.GameSpeed);
			int coins = GameConstants.TotalCoins;

			// Answering Option1 shows the answer text, adds 100 to TotalCoins and leaves
			// StarCounts at 200.
			string answered = s.Do ("tap ChoseOption Option1", "wait 0.6", "screen");
			Assert.Contains ("PopupTriviaTexts[3]: In Rio", answered);
			Assert.Contains ("Google Play: achievement ach_super_smart", answered);
			Assert.Equal (200, Player.StarCounts);
			Assert.Equal (coins + 100, GameConstants.TotalCoins);

			Assert.Contains ("CountdownText: 3", s.Do ("key Escape", "screen"));
			Assert.DoesNotContain ("PopupTrivia:", s.Do ("screen"));
			s.Do ("wait 2");
			Assert.True (Player.GameSpeed > 0.2f);
		}
		using (Session s = new Session ()) {
			GameConstants.IsTutorialOver = true;
			s.Do ("scene Game level=40 city=India language=Hindi character=Ki", "tap ButtonActions StartGame", "wait 60", "hit Chatur", "wait 0.2");
			Assert.Matches ("PopupTriviaTexts\\[0\\]: (xsV os vkWQ bafM;k|jktLFkku) dgkWa ij gS", s.Do ("screen"));
		}
	}

	[Fact]
	public void CameraFollowPutsEachRequestedPickupAhead ()
	{
		using (Session s = new Session ().Start (6, "Rio")) {
			// No power-up is placed ahead during the first 19 seconds. By 30 seconds one has been
			// put at (0, 0, 10), and Player's request flag has been cleared.
			Assert.DoesNotMatch ("Pickup (Magnet|JumpingShoe|Twox)", s.Do ("wait 18", "screen"));
			string ahead = s.Do ("wait 11", "screen");
			Assert.False (Player.ShouldSpawnPowerup);
			string powerup = Regex.Match (ahead, "Pickup (Magnet|JumpingShoe|Twox) at \\(0.00, 0.00, 10.00\\)").Groups[1].Value;
			s.Do ("hit " + powerup);
			Assert.True (powerup == "Magnet" ? Player.IsMagnetActive : powerup == "Twox" ? Player.IsMultiplierActive : Player.IsJumpActive);
			Assert.DoesNotContain ("Pickup " + powerup, s.Do ("screen"));
		}
	}
}
