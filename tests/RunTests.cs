/*
 * Starts runs in the Game scene under different stored progress and drives them with swipes, taps,
 * key presses and waits. It checks the player's position, collider and animation, the speed and
 * score statics, and what the screen prints. The dialog that opens a level depends on the level,
 * the city and the stored tutorial and mission flags. Several later checks are timed by the
 * score's rate of one point per half second.
 */
using UnityEngine;
using Xunit;

// Starting a level, the tutorial, the controls, pausing and what a run counts.
public class RunTests
{
	[Fact]
	public void ALevelStartsOnEachOfItsFourPaths ()
	{
		using (Session s = new Session ()) {
			// Level 1 in city All is the endless run: it has its own dialog and no city scenery.
			string endless = s.Do ("scene Game level=1 city=All language=English character=Mo", "screen");
			Assert.Contains ("CharDialogs: Score as much as possible", endless);
			Assert.Contains ("Characters[0]: shown", endless);
			Assert.DoesNotContain ("CityElements", endless);

			// While the tutorial is not over, a city level opens on the tutorial dialog, shows Ki
			// as character 1 and sets Africa's fog colour.
			Assert.Contains ("CharDialogs: Let's learn how to play first", s.Do ("scene Game level=4 city=Africa language=English character=Ki", "screen"));
			Assert.Contains ("Characters[1]: shown", s.Do ("screen"));
			Assert.Equal ("RGBA(172, 125, 216, 255)", ((Color32)RenderSettings.fogColor).ToString ());
			Assert.Equal (1, GameConstants.TotalAfricaItemsCollected);

			GameConstants.IsTutorialOver = true;
			GameConstants.SetMissionsCompleted (4, true);
			GameConstants.SetLevelDistance (4, 120);
			// Once the tutorial is over and all of a level's missions are done, replaying it
			// offers to beat the stored distance, here 120.
			string replay = s.Do ("scene Game level=4 city=Africa language=English character=Ki", "screen");
			Assert.Contains ("CharDialogs: Surpass your score", replay);
			Assert.Contains ("SurpassScoreText: Current Score\\n120", replay);

			string mission = s.Do ("scene Game level=13 city=London language=English character=Mo", "screen");
			Assert.Contains ("CharDialogs: London is beautiful!", mission);
			Assert.Equal ("RGBA(168, 194, 75, 255)", ((Color32)RenderSettings.fogColor).ToString ());
			// ShowMissions replaces the character dialog with the level's three mission texts.
			mission = s.Do ("tap ButtonActions ShowMissions", "screen");
			Assert.DoesNotContain ("CharDialogs", mission);
			Assert.Contains ("MissionsTexts[0]: Collect 5 Map Parts", mission);
			Assert.Contains ("MissionsTexts[1]: Collect more than 36 coins", mission);
			Assert.Contains ("MissionsTexts[2]: Slide 5 times", mission);

			string hindi = s.Do ("scene Game level=14 city=London language=Hindi character=Mo", "tap ButtonActions ShowMissions", "screen");
			Assert.Contains ("MissionsTexts[0]: dysDV djs 6 eSi ikVZl", hindi);
			Assert.Contains ("MissionsTexts[1]: 90 Ldksj", hindi);
			Assert.Contains ("MissionsTexts[2]: dysDV djs 1 ikojvi", hindi);
			Assert.Contains ("GameplayTexts[16]: ysoy 14", hindi);
		}
	}

	[Fact]
	public void TheTutorialTakesFourSwipesInOrderThenSetsUpTheMissions ()
	{
		using (Session s = new Session ()) {
			s.Do ("scene Game level=2 city=Rio language=English character=Mo", "tap ButtonActions ShowMissions");
			Assert.DoesNotContain ("CharTutDialogs", s.Do ("wait 0.9", "screen"));
			Assert.Contains ("CharTutDialogs: Swipe Left To Turn Left", s.Do ("wait 0.2", "screen"));
			// Pausing and resuming during the tutorial skips the countdown, and the tutorial runs
			// at speed 0.225.
			Assert.DoesNotContain ("CountdownText", s.Do ("tap ButtonActions Pause", "tap ButtonActions Resume", "screen"));
			Assert.Equal (0.225f, Player.GameSpeed);
			// Swipes other than the prompted one leave both the prompt and the lane unchanged. The
			// prompted order is left, right, up, down.
			Assert.Contains ("CharTutDialogs: Swipe Left To Turn Left", s.Do ("swipe right", "swipe up", "wait 1.2", "screen"));
			Assert.Equal (0, s.Player.transform.position.x);
			Assert.Contains ("CharTutDialogs: Swipe Right To Turn Right", s.Do ("swipe left", "wait 1.2", "screen"));
			Assert.Contains ("CharTutDialogs: Swipe Up To Jump", s.Do ("swipe right", "wait 1.2", "screen"));
			Assert.Contains ("CharTutDialogs: Swipe Down To Slide", s.Do ("swipe up", "wait 1.4", "screen"));
			Assert.Contains ("CharTutDialogs: Tutorial Complete", s.Do ("swipe down", "wait 1.2", "screen"));
			Assert.False (GameConstants.IsTutorialOver);
			// The tutorial flag is stored about two seconds after "Tutorial Complete", when level
			// 2's missions are shown and the run halts.
			string missions = s.Do ("wait 2", "screen");
			Assert.True (GameConstants.IsTutorialOver);
			Assert.Contains ("MissionsTexts[1]: Score more than 30", missions);
			Assert.Equal (0, Player.GameSpeed);
		}
	}

	[Fact]
	public void SwipesMoveWithinThreeLanesJumpAndSlide ()
	{
		using (Session s = new Session ().Start (2)) {
			s.Do ("swipe left", "wait 0.2");
			// A lane change takes about half a second: 0.2 s in, the player is partway between 0
			// and −1.
			Assert.InRange (s.Player.transform.position.x, -0.999f, -0.5f);
			s.Do ("wait 0.3", "swipe left", "wait 0.5");
			Assert.Equal (-1, s.Player.transform.position.x, 3);
			s.Do ("swipe right", "wait 0.5", "swipe right", "wait 0.5", "swipe right", "wait 0.5");
			Assert.Equal (1, s.Player.transform.position.x, 3);

			s.Do ("swipe up", "wait 0.3");
			// A jump lifts the collider centre to 1–1.3 and is over within about 1.1 s. A slide
			// cuts the collider height to 0.21 for about a second.
			Assert.InRange (s.Player.PlayerCollider.center.y, 1, 1.3f);
			Assert.Equal ("jump", s.Player.PlayerAnim.playing);
			s.Do ("wait 0.8");
			Assert.Equal (0, s.Player.PlayerCollider.center.y);

			s.Do ("swipe down", "wait 0.5");
			Assert.Equal (0.21f, s.Player.PlayerCollider.size.y);
			Assert.Equal ("slide", s.Player.PlayerAnim.playing);
			s.Do ("wait 0.5");
			Assert.Equal (1, s.Player.PlayerCollider.size.y);

			s.Take ("JumpingShoe");
			// The 3.2 s wait lets the shoe's tutorial popup, which this test does not suppress,
			// close before the swipe. With the shoe, a jump becomes a high jump with the collider
			// centre at 1.5–2.5.
			s.Do ("wait 3.2", "swipe up", "wait 0.2");
			Assert.Equal ("highjump", s.Player.PlayerAnim.playing);
			Assert.InRange (s.Player.PlayerCollider.center.y, 1.5f, 2.5f);
		}
	}

	[Fact]
	public void EscapeRunsTheDefaultOfThePopupShowing ()
	{
		using (Session s = new Session ()) {
			GameConstants.IsTutorialOver = true;
			s.Do ("scene Game level=5 city=Africa language=English character=Mo");
			// Escape acts on whichever popup is up. In turn it opens the missions, starts the run,
			// pauses, resumes with a countdown, declines the revive without spending coins, and
			// finally restarts from the lose popup.
			Assert.Contains ("MissionsTexts[0]: Collect 1 Fawn", s.Do ("key Escape", "screen"));
			s.Do ("key Escape", "wait 1");
			Assert.True (Player.IsGameStarted);
			Assert.Contains ("HudObjects[2]: shown", s.Do ("key Escape", "screen"));
			Assert.Equal (0, Time.timeScale);
			Assert.Contains ("CountdownText: 3", s.Do ("key Escape", "screen"));
			GameConstants.TotalCoins = 100;
			Assert.Contains ("RevivePopup: shown", s.Do ("wait 2", "hit obstacle", "screen"));
			string lost = s.Do ("key Escape", "wait 0.5", "screen");
			Assert.Contains ("PopupLose: shown", lost);
			Assert.DoesNotContain ("RevivePopup: shown", lost);
			Assert.Equal (100, GameConstants.TotalCoins);
			Assert.Contains ("Scene: Game", s.Do ("key Escape", "wait 0.6"));
		}
	}

	[Fact]
	public void PauseStopsTheRunAndResumeCountsDown ()
	{
		using (Session s = new Session ().Start (2)) {
			s.Do ("tap ButtonActions Pause");
			int score = Player.score;
			Assert.Contains ("HudObjects[2]: shown", s.Do ("wait 3", "screen"));
			// While paused, neither the score nor the speed moves, even across three seconds of
			// waiting.
			Assert.Equal (score, Player.score);
			Assert.Equal (0, Player.GameSpeed);
			Assert.Contains ("CountdownText: 3", s.Do ("tap ButtonActions Resume", "screen"));
			Assert.DoesNotContain ("HudObjects[2]", s.Do ("screen"));
			// The countdown reaches 1 after 1.1 s, and the score only grows once it ends.
			Assert.Contains ("CountdownText: 1", s.Do ("wait 1.1", "screen"));
			Assert.Equal (score, Player.score);
			s.Do ("wait 1.5");
			Assert.True (Player.score > score);
			Assert.True (Player.GameSpeed > 0.2f);

			s.Do ("focus off");
			Assert.Equal (0, Time.timeScale);
		}
	}

	[Fact]
	public void ScoreCountsEachHalfSecondAndRequestsItems ()
	{
		using (Session s = new Session ().Start (2)) {
			int score = Player.score;
			s.Do ("wait 5");
			Assert.Equal (score + 10, Player.score);
			Assert.Contains ("Pickup Collectible", s.Do ("wait 3", "screen"));
			Assert.True (GameConstants.GetMission1Completed (2) == false);
			// By about 17 s the score passes 30 and completes level 2's first mission.
			Assert.Contains ("Score more than 30 - ^CFFFF00FF Completed", s.Do ("wait 8", "screen"));
			Assert.True (GameConstants.GetMission1Completed (2));
		}
		using (Session s = new Session ()) {
			GameConstants.IsTutorialOver = true;
			GameConstants.SetMissionsCompleted (3, true);
			// The stored best of 4 is passed about three seconds in and announced once. Clearing
			// the text shows it is not written again.
			GameConstants.SetLevelDistance (3, 4);
			s.Do ("scene Game level=3 city=Africa language=English character=Mo", "tap ButtonActions StartGame");
			Assert.Contains ("MissionCompleteText: Surpassed High Score", s.Do ("wait 3", "screen"));
			s.Player.MissionCompleteText.text = "";
			Assert.DoesNotContain ("MissionCompleteText", s.Do ("wait 3", "screen"));
		}
	}

	[Fact]
	public void TheCityBonusCountdownRequestsABonusItem ()
	{
		using (Session s = new Session ()) {
			GameConstants.IsTutorialOver = true;
			// The bonus distance of 3 runs out between 0.9 s and 1.5 s into the run, and it is
			// then reset to a value from 200 to 299.
			GameConstants.RioNextBonusDistance = 3;
			s.Do ("scene Game level=6 city=Rio language=English character=Mo", "tap ButtonActions StartGame");
			Assert.DoesNotContain ("Pickup BonusItem", s.Do ("wait 0.9", "screen"));
			Assert.Contains ("Pickup BonusItem", s.Do ("wait 0.6", "screen"));
			Assert.InRange (GameConstants.RioNextBonusDistance, 200, 299);
		}
	}

	[Fact]
	public void EndlessRunsSpeedUpEveryThirtySeconds ()
	{
		using (Session s = new Session ().Start (1, "All")) {
			s.Do ("wait 28");
			// The endless speed rises by 0.02 at the 30 s mark, with a message and without
			// completing any mission.
			float speed = Player.GameSpeed;
			Assert.Contains ("MissionCompleteText: Speed Increased", s.Do ("wait 2", "screen"));
			Assert.Equal (speed + 0.02f, Player.GameSpeed, 4);
			Assert.False (GameConstants.GetMission1Completed (1));
		}
	}
}
