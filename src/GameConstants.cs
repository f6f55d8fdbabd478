/*
 * Wraps PlayerPrefs keys as typed static members. Each getter reads PlayerPrefs on every call and
 * each setter writes at once, so nothing is cached in this class. Flags are stored as the ints 1
 * or 0. Per-level and per-city values build their key by appending the level number or city name
 * to a fixed prefix. Missions.SetAcheivements fills the mission texts for LevelSelect.LevelNo, and
 * LevelCollectibles holds 50 item targets, so only levels 1 to 50 have one; level 13 reads index
 * 12, a target of 5.
 */
using UnityEngine;

// The saved game state: each value is kept in PlayerPrefs, so it lasts across scene loads and launches.
public class GameConstants {

	/// <summary>
	/// These are plain statics, not PlayerPrefs values, so they last only for this run.
	/// Missions.SetAcheivements rewrites Mission1Text and Mission3Text for the current level and
	/// language, and leaves Mission3Text empty below level 13.
	/// </summary>
	public static string Mission1Text, Mission2Text, Mission3Text;

	// The item target of each level, index LevelNo - 1.
	public static int[] LevelCollectibles = new int[] {1, 3, 4, 5, 1, 4, 5, 6, 1, 6, 7, 1, 5, 6, 7, 1, 6, 7, 8, 1,
		6, 7, 7, 1, 8, 8, 8, 9, 1, 8, 9, 10, 1, 8, 9, 10, 11, 1, 9, 10, 11, 12, 12, 1, 10, 11, 12, 13, 14, 1};

	/// <summary>
	/// A key that was never written reads 0, the default of PlayerPrefs.GetInt. Each access is a
	/// separate PlayerPrefs call, so EnergyLevel += 1 reads the stored value and writes the sum
	/// back. No setter calls PlayerPrefs.Save, so writes reach disk when Unity next saves
	/// preferences, as it does on a normal quit.
	/// </summary>
	public static int EnergyLevel { get { return PlayerPrefs.GetInt("ENERGY_LEVEL"); } set { PlayerPrefs.SetInt("ENERGY_LEVEL", value); } }
	public static int MagnetPowerLevel { get { return PlayerPrefs.GetInt("MAGNET_POWER_LEVEL"); } set { PlayerPrefs.SetInt("MAGNET_POWER_LEVEL", value); } }
	public static int JumpPowerLevel { get { return PlayerPrefs.GetInt("JUMP_POWER_LEVEL"); } set { PlayerPrefs.SetInt("JUMP_POWER_LEVEL", value); } }
	public static int MultiplierLevel { get { return PlayerPrefs.GetInt("MULTIPLIER_LEVEL"); } set { PlayerPrefs.SetInt("MULTIPLIER_LEVEL", value); } }
	/// <summary>
	/// The total is held in a 32-bit int, so adding past int.MaxValue wraps to a negative number
	/// under C#'s default unchecked arithmetic.
	/// </summary>
	public static int TotalCoins { get { return PlayerPrefs.GetInt("TOTAL_COINS"); } set { PlayerPrefs.SetInt("TOTAL_COINS", value); } }
	public static int HighScore { get { return PlayerPrefs.GetInt("HIGH_SCORE"); } set { PlayerPrefs.SetInt("HIGH_SCORE", value); } }
	public static int PlayCounter { get { return PlayerPrefs.GetInt("PLAY_COUNTER"); } set { PlayerPrefs.SetInt("PLAY_COUNTER", value); } }
	public static int InterstitialInterval { get { return PlayerPrefs.GetInt("INTERSTITIAL_INTERVAL"); } set { PlayerPrefs.SetInt("INTERSTITIAL_INTERVAL", value); } }
	/// <summary>
	/// There is one fixed key per city, and the six names match the city strings in TriviaBonus and
	/// the starting "Africa" of LevelSelect.CurrentCity. GetCityDistance, by contrast, builds its
	/// key from whatever name it is given.
	/// </summary>
	public static int AfricaNextBonusDistance { get { return PlayerPrefs.GetInt("AFRICA_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("AFRICA_NEXT_BONUS_DISTANCE", value); } }
	public static int RioNextBonusDistance { get { return PlayerPrefs.GetInt("RIO_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("RIO_NEXT_BONUS_DISTANCE", value); } }
	public static int LondonNextBonusDistance { get { return PlayerPrefs.GetInt("LONDON_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("LONDON_NEXT_BONUS_DISTANCE", value); } }
	public static int ItalyNextBonusDistance { get { return PlayerPrefs.GetInt("ITALY_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("ITALY_NEXT_BONUS_DISTANCE", value); } }
	public static int USANextBonusDistance { get { return PlayerPrefs.GetInt("USA_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("USA_NEXT_BONUS_DISTANCE", value); } }
	public static int IndiaNextBonusDistance { get { return PlayerPrefs.GetInt("INDIA_NEXT_BONUS_DISTANCE"); } set { PlayerPrefs.SetInt("INDIA_NEXT_BONUS_DISTANCE", value); } }
	public static int TotalAfricaItemsCollected { get { return PlayerPrefs.GetInt("TOTAL_AFRICA_ITEMS_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_AFRICA_ITEMS_COLLECTED", value); } }
	public static int TotalRioItemsCollected { get { return PlayerPrefs.GetInt("TOTAL_RIO_ITEMS_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_RIO_ITEMS_COLLECTED", value); } }
	public static int TotalLondonItemCollected { get { return PlayerPrefs.GetInt("TOTAL_LONDON_ITEM_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_LONDON_ITEM_COLLECTED", value); } }
	public static int TotalItalyItemCollected { get { return PlayerPrefs.GetInt("TOTAL_ITALY_ITEM_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_ITALY_ITEM_COLLECTED", value); } }
	public static int TotalUSAItemCollected { get { return PlayerPrefs.GetInt("TOTAL_USA_ITEM_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_USA_ITEM_COLLECTED", value); } }
	public static int TotalIndiaItemCollected { get { return PlayerPrefs.GetInt("TOTAL_INDIA_ITEM_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_INDIA_ITEM_COLLECTED", value); } }
	public static int TotalCorrectTrivia { get { return PlayerPrefs.GetInt("TOTAL_CORRECT_TRIVIA"); } set { PlayerPrefs.SetInt("TOTAL_CORRECT_TRIVIA", value); } }
	public static int TotalDistanceTravelled { get { return PlayerPrefs.GetInt("TOTAL_DISTANCE_TRAVELLED"); } set { PlayerPrefs.SetInt("TOTAL_DISTANCE_TRAVELLED", value); } }
	public static int TotalPowerupsCollected { get { return PlayerPrefs.GetInt("TOTAL_POWERUPS_COLLECTED"); } set { PlayerPrefs.SetInt("TOTAL_POWERUPS_COLLECTED", value); } }
	public static int TotalDistanceWithMo { get { return PlayerPrefs.GetInt("TOTAL_DISTANCE_WITH_MO"); } set { PlayerPrefs.SetInt("TOTAL_DISTANCE_WITH_MO", value); } }
	public static int TotalDistanceWithKi { get { return PlayerPrefs.GetInt("TOTAL_DISTANCE_WITH_KI"); } set { PlayerPrefs.SetInt("TOTAL_DISTANCE_WITH_KI", value); } }
	public static int TotalLoseCounts { get { return PlayerPrefs.GetInt("TOTAL_LOSE_COUNTS"); } set { PlayerPrefs.SetInt("TOTAL_LOSE_COUNTS", value); } }
	public static int TotalJumpsCounts { get { return PlayerPrefs.GetInt("TOTAL_JUMPS_COUNTS"); } set { PlayerPrefs.SetInt("TOTAL_JUMPS_COUNTS", value); } }
	public static int TotalSlidesCounts { get { return PlayerPrefs.GetInt("TOTAL_SLIDES_COUNTS"); } set { PlayerPrefs.SetInt("TOTAL_SLIDES_COUNTS", value); } }

	/// <summary>
	/// The flag is stored as 1 or 0, and the getter is true only for exactly 1. A key that was
	/// never set, or that holds any other number, reads false.
	/// </summary>
	public static bool IsSoundEnabled { get { return PlayerPrefs.GetInt("IS_SOUND_ENABLED") == 1; } set { PlayerPrefs.SetInt("IS_SOUND_ENABLED", value ? 1 : 0); } }
	public static bool IsTutorialOver { get { return PlayerPrefs.GetInt("IS_TUTORIAL_OVER") == 1; } set { PlayerPrefs.SetInt("IS_TUTORIAL_OVER", value ? 1 : 0); } }
	public static bool IsTriviaQuestionAsked { get { return PlayerPrefs.GetInt("IS_TRIVIA_QUESTION_ASKED") == 1; } set { PlayerPrefs.SetInt("IS_TRIVIA_QUESTION_ASKED", value ? 1 : 0); } }
	public static bool IsMagnetTutShown { get { return PlayerPrefs.GetInt("IS_MAGNET_TUT_SHOWN") == 1; } set { PlayerPrefs.SetInt("IS_MAGNET_TUT_SHOWN", value ? 1 : 0); } }
	public static bool IsBoostTutShown { get { return PlayerPrefs.GetInt("IS_BOOST_TUT_SHOWN") == 1; } set { PlayerPrefs.SetInt("IS_BOOST_TUT_SHOWN", value ? 1 : 0); } }
	public static bool IsMultiplierTutShown { get { return PlayerPrefs.GetInt("IS_MULTIPLIER_TUT_SHOWN") == 1; } set { PlayerPrefs.SetInt("IS_MULTIPLIER_TUT_SHOWN", value ? 1 : 0); } }
	public static bool IsFlyingTutShown { get { return PlayerPrefs.GetInt("IS_FLYING_TUT_SHOWN") == 1; } set { PlayerPrefs.SetInt("IS_FLYING_TUT_SHOWN", value ? 1 : 0); } }
	public static bool IsGameRated { get { return PlayerPrefs.GetInt("IS_GAME_RATED") == 1; } set { PlayerPrefs.SetInt("IS_GAME_RATED", value ? 1 : 0); } }
	public static bool IsDealPurchased { get { return PlayerPrefs.GetInt("IS_DEAL_PURCHASED") == 1; } set { PlayerPrefs.SetInt("IS_DEAL_PURCHASED", value ? 1 : 0); } }

	/// <summary>
	/// Missions uses English text only when CurrentLanguage equals "English", while TriviaBonus
	/// uses Hindi only when it equals "Hindi". Any other value therefore gives Hindi missions but
	/// English trivia.
	/// </summary>
	public static string CurrentCharacter { get { return PlayerPrefs.GetString("CURRENT_CHARACTER"); } set { PlayerPrefs.SetString("CURRENT_CHARACTER", value); } }
	public static string CurrentLanguage { get { return PlayerPrefs.GetString("CURRENT_LANGUAGE"); } set { PlayerPrefs.SetString("CURRENT_LANGUAGE", value); } }

	/// <summary>
	/// The level goes at the end of the key, so level 7 uses MISSION1_COMPLETED_7. The getter and
	/// the setter must be given the same level number, and a level that was never set reads false.
	/// </summary>
	public static bool GetMission1Completed (int level) { return PlayerPrefs.GetInt("MISSION1_COMPLETED_" + level) == 1; }
	public static void SetMission1Completed (int level, bool value) { PlayerPrefs.SetInt("MISSION1_COMPLETED_" + level, value ? 1 : 0); }
	public static bool GetMission2Completed (int level) { return PlayerPrefs.GetInt("MISSION2_COMPLETED_" + level) == 1; }
	public static void SetMission2Completed (int level, bool value) { PlayerPrefs.SetInt("MISSION2_COMPLETED_" + level, value ? 1 : 0); }
	public static bool GetMission3Completed (int level) { return PlayerPrefs.GetInt("MISSION3_COMPLETED_" + level) == 1; }
	public static void SetMission3Completed (int level, bool value) { PlayerPrefs.SetInt("MISSION3_COMPLETED_" + level, value ? 1 : 0); }
	/// <summary>
	/// This flag has a key of its own and is not worked out from the three mission flags. All three
	/// can be true while this one still reads false, until SetMissionsCompleted is called.
	/// </summary>
	public static bool GetMissionsCompleted (int level) { return PlayerPrefs.GetInt("MISSIONS_COMPLETED_" + level) == 1; }
	public static void SetMissionsCompleted (int level, bool value) { PlayerPrefs.SetInt("MISSIONS_COMPLETED_" + level, value ? 1 : 0); }
	/// <summary>
	/// This is the stored count for one level, under a key such as LEVEL_COLLECTIBLES_7. It is
	/// separate from the LevelCollectibles target array and reads 0 until it is set.
	/// </summary>
	public static int GetLevelCollectibles (int level) { return PlayerPrefs.GetInt("LEVEL_COLLECTIBLES_" + level); }
	public static void SetLevelCollectibles (int level, int value) { PlayerPrefs.SetInt("LEVEL_COLLECTIBLES_" + level, value); }
	public static int GetLevelDistance (int level) { return PlayerPrefs.GetInt("LEVEL_DISTANCE_" + level); }
	public static void SetLevelDistance (int level, int value) { PlayerPrefs.SetInt("LEVEL_DISTANCE_" + level, value); }
	public static int GetLevelScore (int level) { return PlayerPrefs.GetInt("LEVEL_SCORE_" + level); }
	public static void SetLevelScore (int level, int value) { PlayerPrefs.SetInt("LEVEL_SCORE_" + level, value); }
	public static void SetLevelUnlocked (int level, bool value) { PlayerPrefs.SetInt("LEVEL_UNLOCKED_" + level, value ? 1 : 0); }
	public static void SetLevelUnlockAnimShown (int level, bool value) { PlayerPrefs.SetInt("LEVEL_UNLOCK_ANIM_SHOWN_" + level, value ? 1 : 0); }

	/// <summary>
	/// The city name is appended as given, so a CurrentCity of "Africa" uses CITY_DISTANCE_Africa,
	/// which is a different key from the one AfricaNextBonusDistance uses. A city that was never
	/// stored reads 0.
	/// </summary>
	public static int GetCityDistance (string city) { return PlayerPrefs.GetInt("CITY_DISTANCE_" + city); }
	public static void SetCityDistance (string city, int value) { PlayerPrefs.SetInt("CITY_DISTANCE_" + city, value); }
}
