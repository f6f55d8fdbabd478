/*
 * Plays runs to their end and checks the score sums, the stored records and the scene each
 * end-of-run button leads to. A run ends in one of three ways: every mission completed, a crash
 * paid off with a revive, or a crash that falls through to the lose popup. Coins, level scores and
 * mission flags are seeded through GameConstants so that a single outcome is forced.
 */
using UnityEngine;
using Xunit;

// How a run ends: the win, crashes, revives and the buttons after it.
public class RunEndTests
{
	[Fact]
	public void CompletingEveryMissionWinsTheLevel ()
	{
		using (Session s = new Session ()) {
			// Mission 2 is preset, so the 13 stars below finish the rest of level 1 and win it.
			GameConstants.SetMission2Completed (1, true);
			s.Start (1);
			for (int i = 0; i < 13; i++)
				s.Do ("hit star");
			string cheers = s.Do ("screen");
			Assert.Contains ("LevelCompleteImage: LC_English", cheers);
			Assert.Contains ("CheersImages: Cheers_English_", cheers);
			Assert.True (Player.IsInvincibilityActive);
			Assert.True (s.Player.DeleteObstaclesGO.activeSelf);
			// The win is cheered for about two seconds, with invincibility and the obstacle
			// sweeper on, before the result popup opens.
			Assert.DoesNotContain ("PopupLose: shown", s.Do ("wait 1.9", "screen"));

			string won = s.Do ("wait 0.2", "screen");
			Assert.Contains ("PopupLose: shown", won);
			Assert.Contains ("GameOverText: Level Complete", won);
			Assert.Contains ("WinLoseBtns[2]: shown", won);
			Assert.Contains ("LosePlayerAnim[0]: victory", won);
			// The run score is the distance score, plus one point per five stars by integer
			// division, plus 500 for the missions. Here 13 / 5 gives 2, so a distance of 40 would
			// print 0542 under the "0000" format.
			int runScore = Player.score + 13 / 5 + 500;
			Assert.Contains ("PopupLoseTexts[0]: " + runScore.ToString ("0000"), won);
			Assert.Equal (runScore, GameConstants.HighScore);
			Assert.Contains ("Google Play: score " + runScore + " to YOUR_LEADERBOARD_ID", won);
			Assert.Equal (1, PlayerPrefs.GetInt ("LEVEL_UNLOCKED_2"));
			Assert.True (GameConstants.GetMissionsCompleted (1));
			Assert.Equal (0, Player.GameSpeed);
		}
	}

	[Fact]
	public void AWinBelowTheLevelsBestKeepsTheHighScore ()
	{
		using (Session s = new Session ()) {
			GameConstants.SetMission2Completed (1, true);
			GameConstants.SetLevelScore (1, 5000);
			GameConstants.HighScore = 7000;
			s.Start (1);
			for (int i = 0; i < 13; i++)
				s.Do ("hit star");
			// When the run is below both records, the leaderboard is sent the stored high score of
			// 7000 rather than the run's score, and neither stored value drops.
			Assert.Contains ("Google Play: score 7000 to YOUR_LEADERBOARD_ID", s.Do ("wait 2.1"));
			Assert.Equal (7000, GameConstants.HighScore);
			Assert.Equal (5000, GameConstants.GetLevelScore (1));
		}
	}

	[Fact]
	public void ACrashOffersARevivePaidFromTheCoinsElseTheLosePopup ()
	{
		using (Session s = new Session ().Start (2)) {
			// Revives cost 100, 200, 300 and 300, which sum to exactly 900. The fifth crash
			// therefore finds no coins and goes straight to the lose popup.
			GameConstants.TotalCoins = 900;
			s.Do ("swipe left");
			foreach (int cost in new[] { 100, 200, 300, 300 }) {
				string crashed = s.Do ("hit obstacle", "screen");
				Assert.Contains ("RevivePopup: shown", crashed);
				Assert.Contains ("RevivecoinsText: " + cost, crashed);
				Assert.Equal (0, Player.GameSpeed);
				Assert.Equal ("hit", s.Player.PlayerAnim.playing);
				int coins = GameConstants.TotalCoins;
				Assert.Contains ("CountdownText: 3", s.Do ("tap ButtonActions YesToRevive", "screen"));
				Assert.Equal (coins - cost, GameConstants.TotalCoins);
				s.Do ("wait 2");
				Assert.True (Player.GameSpeed > 0.2f);
				Assert.Equal (0, s.Player.transform.position.x);
			}
			string lost = s.Do ("hit obstacle", "wait 0.3", "screen");
			Assert.DoesNotContain ("RevivePopup: shown", lost);
			Assert.Contains ("PopupLose: shown", lost);
			Assert.Contains ("LosePlayerAnim[0]: lose", lost);
			Assert.Equal (1, GameConstants.TotalLoseCounts);
		}
	}

	[Fact]
	public void TheRunScoreCountsDistanceCoinsMissionsAndPowerups ()
	{
		using (Session s = new Session ().Start (13, "London")) {
			for (int i = 0; i < 47; i++)
				s.Do ("hit star");
			GameConstants.IsMagnetTutShown = true;
			s.Take ("Magnet");
			s.Do ("wait 2");
			// 99 coins are below the first revive's price of 100, so this crash goes straight to
			// the lose popup.
			GameConstants.TotalCoins = 99;
			// The stored best distance of 1000 is above this run's and is kept. The lifetime,
			// character and city totals each receive the run's distance.
			GameConstants.SetLevelDistance (13, 1000);
			s.Do ("hit obstacle");
			int distance = Player.score;
			// 47 stars give 47 / 5 = 9, the completed coin mission adds 500, and the one magnet
			// adds 3.
			int runScore = distance + 9 + 500 + 3;
			Assert.Contains ("PopupLoseTexts[0]: " + runScore.ToString ("0000"), s.Do ("wait 0.4", "screen"));
			Assert.Equal (runScore, GameConstants.GetLevelScore (13));
			Assert.Equal (1000, GameConstants.GetLevelDistance (13));
			Assert.Equal (distance, GameConstants.TotalDistanceTravelled);
			Assert.Equal (distance, GameConstants.TotalDistanceWithMo);
			Assert.Equal (distance, GameConstants.GetCityDistance ("London"));
		}
		using (Session s = new Session ().Start (2)) {
			// Sixteen seconds complete level 2's score mission with no stars taken, so only 500 is
			// added to the distance.
			s.Do ("wait 16", "hit obstacle");
			Assert.True (GameConstants.GetMission1Completed (2));
			Assert.Contains ("PopupLoseTexts[0]: " + (Player.score + 500).ToString ("0000"), s.Do ("wait 0.4", "screen"));
		}
	}

	[Fact]
	public void ObstacleHitsAreIgnoredWhileInvincibleSweptOrOnABridgeWithoutTheShoe ()
	{
		using (Session s = new Session ().Start (2)) {
			GameConstants.TotalCoins = 500;
			// Without the jumping shoe a Bridge hit does not stop the run, and no obstacle does
			// while invincible. With the shoe, a Bridge hit crashes as usual.
			s.Do ("hit obstacle Bridge");
			Assert.True (Player.GameSpeed > 0.2f);
			Player.IsInvincibilityActive = true;
			s.Do ("hit obstacle");
			Assert.True (Player.GameSpeed > 0.2f);
			Player.IsInvincibilityActive = false;

			GameConstants.IsBoostTutShown = true;
			s.Take ("JumpingShoe");
			Assert.Contains ("RevivePopup: shown", s.Do ("hit obstacle Bridge", "screen"));
		}
	}

	[Fact]
	public void TheSweeperSlidesAheadThenSwitchesOffAndRemovesWhatItMeets ()
	{
		using (Session s = new Session ().Start (2)) {
			GameConstants.TotalCoins = 500;
			GameObject sweeper = s.Player.DeleteObstaclesGO;
			// A revive switches the sweeper on and slides it forward, so a hit 0.24 s later brings
			// no popup. About half a second later it is off and parked at z = 15.
			s.Do ("hit obstacle", "tap ButtonActions YesToRevive", "wait 0.24");
			Assert.True (sweeper.activeSelf);
			Assert.InRange (sweeper.transform.localPosition.z, 6, 8);
			Assert.DoesNotContain ("RevivePopup: shown", s.Do ("hit obstacle", "screen"));
			s.Do ("wait 0.3");
			Assert.False (sweeper.activeSelf);
			Assert.Equal (15, sweeper.transform.localPosition.z);
		}
		using (Session s = new Session ()) {
			// With level 2's first two missions done, the sweeper starts switched off and parked
			// at z = 50.
			GameConstants.SetMission1Completed (2, true);
			GameConstants.SetMission2Completed (2, true);
			s.Start (2);
			Assert.False (s.Player.DeleteObstaclesGO.activeSelf);
			Assert.Equal (50, s.Player.DeleteObstaclesGO.transform.localPosition.z);
		}
	}

	[Fact]
	public void RestartSpendsEnergyAndShowsAnInterstitialEveryFifthTime ()
	{
		using (Session s = new Session ().Start (2)) {
			// Each restart takes 5 energy. An InterstitialInterval of 2 puts the ad on the second
			// restart, and the interval is then 5 again. With no energy left, Restart leads to
			// Level Select.
			GameConstants.EnergyLevel = 10;
			GameConstants.InterstitialInterval = 2;
			string first = s.Do ("tap ButtonActions Restart", "wait 0.6");
			Assert.Contains ("Scene: Game", first);
			Assert.DoesNotContain ("interstitial shown", first);
			Assert.Equal (5, GameConstants.EnergyLevel);
			Assert.Matches ("AdMob: interstitial shown|Unity Ads: video ad shown", s.Do ("tap ButtonActions Restart", "wait 0.6"));
			Assert.Equal (5, GameConstants.InterstitialInterval);
			Assert.Equal (0, GameConstants.EnergyLevel);
			Assert.Contains ("Scene: Level Select", s.Do ("tap ButtonActions Restart", "wait 0.6"));
			Assert.Equal (0, GameConstants.EnergyLevel);
		}
	}

	[Fact]
	public void AfterAWinNextAsksForARatingOnEverySeventhLevelUntilRated ()
	{
		using (Session s = new Session ()) {
			GameConstants.SetMission1Completed (7, true);
			GameConstants.SetMission2Completed (7, true);
			// Winning level 7 while the game is unrated makes Next ask for a rating instead of
			// leaving. Once rated, Next goes to Level Select.
			string rate = s.Start (7, "Rio").Do ("wait 2", "tap ButtonActions Next", "screen");
			Assert.Contains ("RateUsPopup: shown", rate);
			Assert.DoesNotContain ("PopupLose: shown", rate);
			Assert.Contains ("Open URL: market://details?id=", s.Do ("tap ButtonActions YesToRate"));
			Assert.True (GameConstants.IsGameRated);
			string next = s.Do ("tap ButtonActions Next", "screen");
			Assert.Contains ("Scene: Level Select", next);
		}
	}

	[Fact]
	public void TheButtonsAfterARun ()
	{
		using (Session s = new Session ().Start (7, "Rio")) {
			GameConstants.TotalCoins = 0;
			// A loss with no coins for a revive does not ask for a rating on Next.
			s.Do ("hit obstacle", "wait 0.4");
			Assert.DoesNotContain ("RateUsPopup: shown", s.Do ("tap ButtonActions Next", "screen"));
			Assert.Contains ("Scene: Level Select", s.Output);
		}
		using (Session s = new Session ().Start (14, "London")) {
			Assert.Contains ("Scene: Level Select", s.Do ("tap ButtonActions LaterToRate"));
			s.Start (14, "London");
			string bonus = s.Do ("tap ButtonActions HideBonus", "screen");
			Assert.Contains ("PopupLose: shown", bonus);
			Assert.Contains ("PopupLoseTexts[0]: ", bonus);
			GameConstants.InterstitialInterval = 1;
			// Home goes to the intro with an interval of 1 yet shows no ad, and it resets the
			// interval to 5.
			string home = s.Do ("tap ButtonActions Home");
			Assert.Contains ("Scene: Intro", home);
			Assert.DoesNotContain ("interstitial", home);
			Assert.Equal (5, GameConstants.InterstitialInterval);
		}
	}
}
