/*
 * Runs one play session of a lane-based runner level: Start resets the static run state, sets up
 * the city look, language, character and an intro popup from saved progress, and
 * ButtonActions("StartGame") begins the run. Update turns swipes into the TurnLeft, TurnRight,
 * Jump and Slide coroutines, which tween the transform or the collider. ScoreUpdate, repeated
 * every 0.5 s, adds score, completes score missions and sets the public static spawn flags.
 * Trigger and collision callbacks count stars, start timed powerups, open the trivia popup or stop
 * the run on an obstacle, which leads to the revive popup or ShowLosePopup. Once missions 1 to 3
 * are all saved in GameConstants, the player turns invincible and ShowWinScreen is invoked 2 s
 * later; coroutines and invokes are started by method-name strings, so a renamed method must be
 * renamed in those strings too.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using Holoville.HOTween;
using Holoville.HOTween.Core;

/// <summary>
/// Expects a single instance per scene. Start publishes its GameObject through PlayerGO and resets
/// the public static counters and flags, which would otherwise keep the previous run's values
/// because static fields survive a scene reload.
/// </summary>
public class Player : MonoBehaviour {

	#region Variables
	#region Public
	//UIObjects
	public GameObject PopupTrivia, BonusTrivia, PopupLose, RevivePopup, RateUsPopup, TriviaTutPopup, TutorialPopup;
	/// <summary>
	/// Index 0 is the model used when CurrentCharacter is "Mo", and index 1 is used for any other
	/// value. Start activates only the chosen one and takes its Animation as PlayerAnim.
	/// </summary>
	public GameObject[] Characters;
	/// <summary>
	/// Indices as used below: 0 is shown in Start, 1 on StartGame, and 2 is the pause panel. 3, 4
	/// and 5 mark missions 2, 1 and 3 as done, 6 is the coin icon that pickups pulse and the trivia
	/// coins fly to, and 7 is the multiplier indicator.
	/// </summary>
	public GameObject[] HudObjects;
	/// <summary>
	/// While DeleteObstaclesGO is active, OnCollisionEnter ignores obstacle hits. It is switched on
	/// after a revive and once all missions are complete.
	/// </summary>
	public GameObject DeleteObstaclesGO, CurvedWorld, CharDialgPopup;
	/// <summary>
	/// Assigned in Start, so other code can reach the player object without holding a reference.
	/// </summary>
	public static GameObject PlayerGO;
	/// <summary>
	/// Prefab spawned once per FlyPower call and destroyed five seconds later.
	/// </summary>
	public GameObject FlyStarPattern;
	/// <summary>
	/// Transform of the active character model. TurnLeft and TurnRight lean it, while lane movement
	/// is applied to this object's own transform.
	/// </summary>
	private Transform CurrentChar;
	public Transform TutorialSwipe, TriviaBonusCoins;
	/// <summary>
	/// Made kinematic on an obstacle hit and during flight, so tweens alone place the player.
	/// ChoseOption, YesToRevive and the end of FlyPower turn physics back on.
	/// </summary>
	private Rigidbody rb;
	public tk2dTextMesh ScoreText, coinsText, CountdownText, CollectibleText, CharDialogs, CharTutDialogs, RevivecoinsText, 
	MissionCompleteText, GameOverText, SurpassScoreText, StoryCharText;
	/// <summary>
	/// PopupTriviaTexts: 0 is the question, 1 and 2 are the two buttons shown first, 3 is the
	/// revealed answer and 4 the button beside it. PopupLoseTexts 0, 1 and 2 show run score, best
	/// level score and stars. MissionsTexts 0 to 2 are the panel lines, 3 to 5 copies of them, 6 to
	/// 8 headers and 9 a title.
	/// </summary>
	public tk2dTextMesh[] BonusItemText, PopupTriviaTexts, PopupLoseTexts, MissionsTexts, GameplayTexts, EnergyMeterPercentage;
	/// <summary>
	/// PlayerShadow alpha drops to 50 while a jump tween runs and returns to 175 when it finishes.
	/// </summary>
	public tk2dSprite PlayerShadow, CityElements, CitySky, CheersImages, LevelCompleteImage;
	public tk2dSprite[] CityClouds, CharFace;
	/// <summary>
	/// EnergyBar width is EnergyLevel times 9 (see UpdateEnergyMeter). FadeBG is the white overlay
	/// animated by FadingScreen.
	/// </summary>
	public tk2dSlicedSprite EnergyBar, FadeBG;
	/// <summary>
	/// Bars 0, 1 and 2 belong to the magnet, jump boost and multiplier, and bar 3 is hidden by
	/// DeactivateInvisibility. A timed bar shrinks from width 1100 to 100 over its powerup's
	/// duration.
	/// </summary>
	public tk2dSlicedSprite[] PowerupBars;
	/// <summary>
	/// End-screen buttons. The lose layout shows two of them at x = -0.6 and 0.6, and the win
	/// layout shows all three at -0.8, 0 and 0.8. "Next" reads whether button 2 is active to tell
	/// that the run was won.
	/// </summary>
	public GameObject[] WinLoseBtns;
	/// <summary>
	/// Enabled by EnableStartButton one second after each opening of CharDialgPopup.
	/// </summary>
	public tk2dButton StartButton;
	public MeshFilter ChaturMesh;
	
	//Variables
	private float minSwipeDist = 5f, maxSwipeTime = 0.4f;
	/// <summary>
	/// CoinsForRevive starts at 100 and rises by 100 per revive, up to 300. NextCollectibleScore
	/// starts at 15 and moves up by 15 each time a collectible spawn is requested. TutIndex is the
	/// tutorial step, 0 to 4.
	/// </summary>
	private int CoinsForRevive, NextCollectibleScore, TutIndex;
	/// <summary>
	/// Per-run counters, reset in Start. score grows by ScoreMultiplier on every ScoreUpdate tick,
	/// and StarCounts counts stars plus 200 per correct trivia answer. TotalJumps and TotalSlides
	/// count obstacles cleared by jumping or sliding.
	/// </summary>
	public static int StarCounts, score, TotalJumps, TotalSlides, TotalCorrectChatur, ScoreMultiplier;
	/// <summary>
	/// Zero means the player is stopped. Pause and IncraseGameSpeed do nothing while it is zero,
	/// and Jump and Slide return to the run animation only when it is non-zero.
	/// </summary>
	public static float GameSpeed;
	/// <summary>
	/// Counts magnets, jump boosts, multipliers, trivia pickups and flights taken this run. Each
	/// adds 3 to the run score, and the total feeds the powerup form of mission 3.
	/// </summary>
	private int PowerupsCollectedHere;

	/// <summary>
	/// PlayerMaxSpeed is the cap that IncreaseSpeed ramps GameSpeed up to; it starts at 0.225 and
	/// IncraseGameSpeed raises it. CurrentCharJumpTime is set per character in Start.
	/// </summary>
	private float PlayerMaxSpeed, CurrentCharJumpTime;
	
	/// <summary>
	/// IsSwiping allows one swipe per touch, and IsMoving blocks a second lane change for the 0.4 s
	/// a turn takes. IsJumping and IsSliding keep jump and slide exclusive, ShouldMove gates touch
	/// input, and IsBonusCollected is set when a flight starts.
	/// </summary>
	private bool IsSwiping, IsMoving, IsJumping, IsSliding, ShouldMove, IsBonusCollected;
	/// <summary>
	/// Powerup state, set on pickup and cleared by the Deactivate methods. OnCollisionEnter reads
	/// IsJumpActive and IsInvincibilityActive.
	/// </summary>
	public static bool IsMagnetActive, IsMultiplierActive, IsJumpActive, IsInvincibilityActive;
	/// <summary>
	/// This class only ever sets the four spawn requests to true, except that Start resets
	/// ShouldSpawnCityCollectible. IsGameStarted is true between StartGame and a pause, loss or
	/// win.
	/// </summary>
	public static bool ShouldSpawnItem, ShouldSpawnPowerup, ShouldSpawnCityCollectible, ShouldSpawnChatur, IsGameStarted;
	/// <summary>
	/// True only when the mission was completed during this run. Each one adds 500 to the run score
	/// computed at the end.
	/// </summary>
	private bool Mission1CompletedHere, Mission2CompletedHere, Mission3CompletedHere;
	/// <summary>
	/// True from the start of FlyPower until the landing finishes. It blocks Jump and Slide, and on
	/// pause it keeps the idle animation from replacing the flight pose.
	/// </summary>
	public bool IsFlying;
	/// <summary>
	/// IsScorePassed makes the "Surpassed High Score" banner appear once per run. IsInFlight is
	/// true while the player tweens up to or down from flight height, and it blocks turns, jumps
	/// and slides.
	/// </summary>
	private bool IsScorePassed, IsInFlight;
	public Animation PlayerAnim;
	public Animation[] LosePlayerAnim;
	public BoxCollider PlayerCollider;
	public ParticleSystem[] PlayerAnims;
	/// <summary>
	/// Position saved when a lane change finishes. An obstacle hit tweens the player back here, so
	/// the player returns to the last lane it fully reached.
	/// </summary>
	public Vector3 LastPosition;
	public MeshFilter BonusPopupMesh;

	/// <summary>
	/// fingerStartPos holds the position of the touch that last began and is the origin of the
	/// swipe vector.
	/// </summary>
	private Vector2 fingerStartPos = Vector2.zero,
					firstPressPos, secondPressPos, currentSwipe; 

	/// <summary>
	/// Time.time of the latest TouchPhase.Began, used to time the swipe.
	/// </summary>
	private float fingerStartTime = 0.0f;

	public AudioSource AudSrc;
    /// <summary>
    /// Clip indices as used: 0 button click, 1 star, 2 obstacle hit, 3 trivia, collectible and
    /// flying pickups, 4 timed powerups, 5 the clip started in Start, 6 turns, jumps and slides, 7
    /// the high jump.
    /// </summary>
    public AudioClip[] AudClips;
	/// <summary>
	/// Every Hindi string assignment below also sets this font and a larger scale on its text mesh.
	/// English text keeps the mesh's own font.
	/// </summary>
	public tk2dFontData Hindi;
	#endregion
	#endregion

	#region Unity_EventHandlers
	/// <summary>
	/// Runs once per scene load, and Restart reloads the scene, so every run starts here. The order
	/// matters: static state is reset first, then the city look, then the intro popup chosen by
	/// mode and progress, then the character, HUD and language.
	/// </summary>
	void Start() {
		
		Debug.Log(TriviaBonus.GetCharacter(100));

		// Time.timeScale is global and outlives a scene load, and Pause and the powerup tutorials
		// set it to 0, so it is restored before anything else.
		Time.timeScale =1;
		// The same value that FlyPower and PowerupOver use as the normal running speed.
		PlayerMaxSpeed =.225f;
		CurvedWorld.SetActive(true);
		//Initializing the variables
		GameSpeed = 0f;
		ScoreMultiplier = 1;
		score = 0;
		TotalCorrectChatur = 0;
		StarCounts = 0;
		TotalJumps = 0;
		TotalSlides = 0;
		PowerupsCollectedHere = 0;
		ShouldMove = false;
		IsMoving = false;
		IsMagnetActive = false;
		IsJumpActive = false;
		IsMultiplierActive = false;
		IsInvincibilityActive = false;
		IsBonusCollected = false;
		IsGameStarted = false;
		CoinsForRevive = 100;
		ShouldSpawnCityCollectible = false;
		// Mo's jump takes 0.5 s per leg and any other character's 0.65 s. Jump uses this value
		// both for the collider tween and for the IsJumping lock.
		CurrentCharJumpTime = (GameConstants.CurrentCharacter == "Mo") ? .5f : .65f;
		NextCollectibleScore = 15;
		// rb must be set here, before FixedUpdate or a collision uses it.
		rb = GetComponent<Rigidbody>();
		PlayerGO = gameObject;
		// The "0000" format pads to four digits, so 42 coins shows as 0042.
		coinsText.text = GameConstants.TotalCoins.ToString("0000");
		// Each known city adds one to that city's item counter, tints sky and fog, and picks the
		// sprite named after the city. Any other value, including "All", hides the city backdrop.
		// Africa and Italy, Rio and USA, and London and India share colours.
		if(LevelSelect.CurrentCity == "Africa") {
			GameConstants.TotalAfricaItemsCollected++;
			CitySky.color = new Color32(255, 131, 194, 255);
			RenderSettings.fogColor = new Color32(172, 125, 216, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);
		}
		else if(LevelSelect.CurrentCity == "Rio") {
			GameConstants.TotalRioItemsCollected++;
			CitySky.color = new Color32(59, 255, 255, 255);
			RenderSettings.fogColor = new Color32(119, 255, 242, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);
		}
		else if(LevelSelect.CurrentCity == "London") {
			GameConstants.TotalLondonItemCollected++;
			CitySky.color = new Color32(255, 227, 125, 255);
			RenderSettings.fogColor = new Color32(168, 194, 75, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);}
		else if(LevelSelect.CurrentCity == "Italy") {
			GameConstants.TotalItalyItemCollected++;
			CitySky.color = new Color32(255, 131, 194, 255);
			RenderSettings.fogColor = new Color32(172, 125, 216, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);}
		else if(LevelSelect.CurrentCity == "USA"){
			GameConstants.TotalUSAItemCollected++;
			CitySky.color = new Color32(59, 255, 255, 255);
			RenderSettings.fogColor = new Color32(119, 255, 242, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);}
		else if(LevelSelect.CurrentCity == "India") {
			GameConstants.TotalIndiaItemCollected++;
			CitySky.color = new Color32(255, 227, 125, 255);
			RenderSettings.fogColor = new Color32(168, 194, 75, 255);
			CityElements.SetSprite(LevelSelect.CurrentCity);
		}
		else {
			CityElements.gameObject.SetActive(false);
		}
		
		// Collectible progress is saved per level but cleared at the start of every run until
		// mission 2 is done, so the whole target must be collected within one run.
		if(GameConstants.GetMission2Completed(LevelSelect.LevelNo) == false) GameConstants.SetLevelCollectibles(LevelSelect.LevelNo, 0);
		// There are four intro modes: the endless "All" city, a replay of a fully completed level,
		// the first run before the tutorial is over, and a normal mission run. Every mode opens
		// CharDialgPopup and enables the start button one second later.
		if(LevelSelect.CurrentCity == "All") {
			CharDialgPopup.SetActive(true);
			Invoke("EnableStartButton", 1f);
			// Modes without missions hide the in-popup mission copies and their title.
			MissionsTexts[3].gameObject.SetActive(false); MissionsTexts[4].gameObject.SetActive(false);
			MissionsTexts[5].gameObject.SetActive(false); MissionsTexts[9].gameObject.SetActive(false);
			
			if(GameConstants.CurrentLanguage == "English")  {CharDialogs.text = "Score as much as possible"; CharDialogs.scale = new Vector3(3f, 3f, 3f); }
			else { CharDialogs.text = "ftruk gks lds Ldksj djsA"; CharDialogs.scale = new Vector3(5f, 5f, 5f); CharDialogs.font = Hindi; }

			CharDialogs.transform.localPosition = new Vector3(0f, -.5f, .16f);
			// Analytics event carrying the level and character. It is sent in every mode, with the
			// category "Playing Again" for replays.
			UDServices.TrackGAEvent("Playing", "Level" + LevelSelect.LevelNo, "With " + GameConstants.CurrentCharacter);
		}
		else {
		 // A completed level is replayed to beat its best distance, which the popup shows from
		 // GetLevelDistance.
		 if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo)) {
			CharDialgPopup.SetActive(true);
			Invoke("EnableStartButton", 1f);
			MissionsTexts[3].gameObject.SetActive(false); MissionsTexts[4].gameObject.SetActive(false);
			MissionsTexts[5].gameObject.SetActive(false); MissionsTexts[9].gameObject.SetActive(false);
			
			if(GameConstants.CurrentLanguage == "English") CharDialogs.text = "Surpass your score";
			else { CharDialogs.text = "vius Ldksj dks ikj djsA"; CharDialogs.scale = new Vector3(5f, 5f, 5f); CharDialogs.font = Hindi; }
			
			SurpassScoreText.gameObject.SetActive(true);
			
			if(GameConstants.CurrentLanguage == "English") {
				SurpassScoreText.text = "Current Score\n" + GameConstants.GetLevelDistance(LevelSelect.LevelNo);
				SurpassScoreText.transform.localPosition = new Vector3(0f, -1f, .16f);
				CharDialogs.scale = new Vector3(3f, 3f, 3f);
			}
			else {
				SurpassScoreText.text = "djUV Ldksj \n" + GameConstants.GetLevelDistance(LevelSelect.LevelNo);
				SurpassScoreText.font = Hindi; SurpassScoreText.scale = new Vector3(6f, 6f, 6f);
				SurpassScoreText.transform.localPosition = new Vector3(0f, -1f, .16f);
			}
			CharDialogs.transform.localPosition = new Vector3(0f, -.25f, .16f);
			// Completed levels also start from zero collectibles, although they show no counter.
			GameConstants.SetLevelCollectibles(LevelSelect.LevelNo, 0);
			UDServices.TrackGAEvent("Playing Again", "Level" + LevelSelect.LevelNo, "With " + GameConstants.CurrentCharacter);
		}
		else {
			// Before the tutorial, the popup only announces it. ShowMissions then starts play and
			// schedules the first tutorial step.
			if(GameConstants.IsTutorialOver == false) {
				CharDialgPopup.SetActive(true);
				Invoke("EnableStartButton", 1f);
				MissionsTexts[3].gameObject.SetActive(false); MissionsTexts[4].gameObject.SetActive(false);
				MissionsTexts[5].gameObject.SetActive(false); MissionsTexts[9].gameObject.SetActive(false);
				if(GameConstants.CurrentLanguage == "Hindi") {
				CharDialogs.text = "vkvks igys [ksyuk fl[ksA"; CharDialogs.font = Hindi; CharDialogs.scale = new Vector3(5f, 5f, 5f); }
				else { CharDialogs.text = "Let's learn how to play first"; CharDialogs.scale = new Vector3(3f, 3f, 3f); }
				UDServices.TrackGAEvent("Playing", "Level" + LevelSelect.LevelNo, "With " + GameConstants.CurrentCharacter);
			}
			else {
				CharDialgPopup.SetActive(true);
				Invoke("EnableStartButton", 1f);
				// Runs before Mission1Text and Mission3Text are read below.
				Missions.SetAcheivements();
				// Levels below 13 have two missions. The third line is hidden and mission 3 is
				// saved as complete, so the all-missions test that ends a level can pass on
				// missions 1 and 2 alone.
				if(LevelSelect.LevelNo < 13) 
				{
					MissionsTexts[0].transform.localPosition = new Vector3(0f, .375f, -.17f);
					MissionsTexts[1].transform.localPosition = new Vector3(0, -.4f, -.17f);
					MissionsTexts[2].gameObject.SetActive(false);
					MissionsTexts[5].gameObject.SetActive(false);
					GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
				}
				if(GameConstants.CurrentLanguage == "English") {
					// LevelCollectibles is indexed from 0 while levels start at 1. For level 3
					// with a target of 10 this builds "Collect 10 Eggs". The text is stored in
					// GameConstants for the completion banner.
					string str = "Collect " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
					GameConstants.Mission2Text = str;
					MissionsTexts[0].text = str;
					MissionsTexts[1].text = GameConstants.Mission1Text;
					MissionsTexts[2].text = GameConstants.Mission3Text;

					MissionsTexts[3].text = MissionsTexts[0].text;
					MissionsTexts[4].text = MissionsTexts[1].text;
					MissionsTexts[5].text = MissionsTexts[2].text;
				}
				else {
					string str = "dysDV djs " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
					GameConstants.Mission2Text = str;
					MissionsTexts[0].text = str; MissionsTexts[0].font = Hindi; MissionsTexts[0].scale = new Vector3(4f, 4f, 4f);
					MissionsTexts[1].text = GameConstants.Mission1Text; MissionsTexts[1].font = Hindi; MissionsTexts[1].scale = new Vector3(4f, 4f, 4f);
					MissionsTexts[2].text = GameConstants.Mission3Text; MissionsTexts[2].font = Hindi; MissionsTexts[2].scale = new Vector3(4f, 4f, 4f);
					
					MissionsTexts[3].text = MissionsTexts[0].text; MissionsTexts[3].font = Hindi; MissionsTexts[3].scale = new Vector3(4f, 4f, 4f);
					MissionsTexts[4].text = MissionsTexts[1].text; MissionsTexts[4].font = Hindi; MissionsTexts[4].scale = new Vector3(4f, 4f, 4f);
					MissionsTexts[5].text = MissionsTexts[2].text; MissionsTexts[5].font = Hindi; MissionsTexts[5].scale = new Vector3(4f, 4f, 4f);
					
					CharDialogs.font = Hindi; CharDialogs.scale = new Vector3(4f, 4f, 4f);
				}
				// Levels with a story line from ShowDialogs show the dialog first and the mission
				// panel after ShowMissions. Levels without one show the mission panel straight
				// away.
				CharDialogs.text = string.Empty;
				CharDialogs.text = ShowDialogs(LevelSelect.LevelNo);
				if(CharDialogs.text != string.Empty) {
					CharDialogs.transform.parent.gameObject.SetActive(true);
					MissionsTexts[0].transform.parent.gameObject.SetActive(false);
				}
				else {
					CharDialogs.transform.parent.gameObject.SetActive(false);
					MissionsTexts[0].transform.parent.gameObject.SetActive(true);
				}
				UDServices.TrackGAEvent("Playing", "Level" + LevelSelect.LevelNo, "With " + GameConstants.CurrentCharacter);
			}
		  }
		}
		
		// Missions already completed in earlier runs get their HUD marker at once.
		if(GameConstants.GetMission1Completed(LevelSelect.LevelNo)) { HudObjects[4].gameObject.SetActive(true); }
		if(GameConstants.GetMission2Completed(LevelSelect.LevelNo)) { HudObjects[3].gameObject.SetActive(true); }
		if(GameConstants.GetMission3Completed(LevelSelect.LevelNo)) { HudObjects[5].gameObject.SetActive(true);	}
		// Only "Mo" selects model 0. Every other character name selects model 1 and its face
		// sprite.
		if(GameConstants.CurrentCharacter == "Mo")  
		{ 
			//Activating character 1
			Characters[0].SetActive(true);
			CurrentChar = Characters[0].transform;
			PlayerAnim = Characters[0].GetComponent<Animation>(); 
			if(GameConstants.CurrentLanguage == "English") StoryCharText.text = GameConstants.CurrentCharacter;
			else {StoryCharText.text = "eks"; StoryCharText.font = Hindi; StoryCharText.scale = new Vector3(5f, 5f, 5f); }
		}
		else { 
			//Activating character 2
			Characters[1].SetActive(true); CurrentChar = Characters[1].transform; 
			CharFace[0].SetSprite("Panel_Ki");
			if(GameConstants.CurrentLanguage == "English") StoryCharText.text = GameConstants.CurrentCharacter;
			else {StoryCharText.text = "dh"; StoryCharText.font = Hindi; StoryCharText.scale = new Vector3(5f, 5f, 5f); }
			PlayerAnim = Characters[1].GetComponent<Animation>();
		}
		//Activating necessary HUD objects
		HudObjects[0].SetActive(true);
		// Fades the white overlay out from full opacity; see FadingScreen.
		StartCoroutine("FadingScreen", true);

		//Activating or deactivating collectibles, if no collectiles then display score
		if(LevelSelect.CurrentCity == "All" || GameConstants.GetMissionsCompleted(LevelSelect.LevelNo)) {
			CollectibleText.transform.parent.gameObject.SetActive(false);
			if(LevelSelect.CurrentCity == "All") InvokeRepeating("IncraseGameSpeed", 30f, 30f);
		}
		else CollectibleText.text = GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) + "/" + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1].ToString();
		
		if(GameConstants.IsSoundEnabled) {
			AudSrc.clip = AudClips[5];
			AudSrc.Play();
		}
 
		// English level label. The Hindi branch below replaces it, or hides it in endless mode.
		GameplayTexts[16].text = "Level " + LevelSelect.LevelNo;
		// Hindi mode rewrites every static label with the Hindi font and a per-label scale.
		// Indices 11 to 13 share one string, and MissionsTexts 6 to 8 copy GameplayTexts 6 to 8.
		if(GameConstants.CurrentLanguage == "Hindi") {
			//Pausing Menu
			GameplayTexts[0].text = "[ksy jksdsA"; GameplayTexts[0].font = Hindi; GameplayTexts[0].scale = new Vector3(8f, 8f, 8f);
			GameplayTexts[1].text = "Cksul f=fo;k"; GameplayTexts[1].font = Hindi; GameplayTexts[1].scale = new Vector3(5f, 5f, 5f);
			GameplayTexts[2].text = "tkjh j[kus ds fy, VSi djsA"; GameplayTexts[2].font = Hindi; GameplayTexts[2].scale = new Vector3(3f, 3f, 3f);
			GameplayTexts[3].text = "‘kq: gksxkA"; GameplayTexts[3].font = Hindi; GameplayTexts[3].scale = new Vector3(6f, 6f, 6f);
			GameplayTexts[4].text = "[ksy [kre"; GameplayTexts[4].font = Hindi; GameplayTexts[4].scale = new Vector3(6f, 6f, 6f);
			GameplayTexts[5].text = "fe'kUl"; GameplayTexts[5].font = Hindi; GameplayTexts[5].scale = new Vector3(6f, 6f, 6f);
			//Missions
			GameplayTexts[6].text = "fe’ku 1"; GameplayTexts[6].font = Hindi; GameplayTexts[6].scale = new Vector3(3f, 3f, 3f);
			GameplayTexts[7].text = "fe’ku 2"; GameplayTexts[7].font = Hindi; GameplayTexts[7].scale = new Vector3(3f, 3f, 3f);
			GameplayTexts[8].text = "fe’ku 3"; GameplayTexts[8].font = Hindi; GameplayTexts[8].scale = new Vector3(3f, 3f, 3f);
			GameplayTexts[9].text = "lso eh"; GameplayTexts[9].font = Hindi; GameplayTexts[9].scale = new Vector3(6f, 6f, 6f);
			
			GameplayTexts[10].text = "D;k vki fQjls [ksyuk pkgrs gks \\"; GameplayTexts[10].font = Hindi; GameplayTexts[10].scale = new Vector3(4f, 4f, 4f);
			GameplayTexts[11].text = GameplayTexts[12].text = GameplayTexts[13].text = "tkjh j[kus ds fy, VSi djsA";
			GameplayTexts[11].font = GameplayTexts[12].font = GameplayTexts[13].font = Hindi;
			GameplayTexts[11].scale = GameplayTexts[12].scale = GameplayTexts[13].scale = new Vector3(3f, 3f, 3f);
			MissionsTexts[9].text = "fe'kUl"; MissionsTexts[9].font = Hindi; MissionsTexts[9].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[6].text = GameplayTexts[6].text; MissionsTexts[6].font = Hindi; MissionsTexts[6].scale = new Vector3(3f, 3f, 3f);
			MissionsTexts[7].text = GameplayTexts[7].text; MissionsTexts[7].font = Hindi; MissionsTexts[7].scale = new Vector3(3f, 3f, 3f);
			MissionsTexts[8].text = GameplayTexts[8].text; MissionsTexts[8].font = Hindi; MissionsTexts[8].scale = new Vector3(3f, 3f, 3f);
			GameplayTexts[14].text = "gkWa"; GameplayTexts[14].font = Hindi; GameplayTexts[14].scale = new Vector3(5f, 5f, 5f);
			GameplayTexts[15].text = "ugha"; GameplayTexts[15].font = Hindi; GameplayTexts[15].scale = new Vector3(5f, 5f, 5f);
			GameplayTexts[17].text = "vHkh jsV djs"; GameplayTexts[17].font = Hindi; GameplayTexts[17].scale = new Vector3(5f, 5f, 5f);
			GameplayTexts[18].text = "vHkh ugh"; GameplayTexts[18].font = Hindi; GameplayTexts[18].scale = new Vector3(5f, 5f, 5f);
			GameplayTexts[19].text = "jsV djs"; GameplayTexts[19].font = Hindi; GameplayTexts[19].scale = new Vector3(5f, 5f, 5f);
			
			// In Hindi mode, the ChaturMesh model is replaced by entry 26 of
			// CameraFollow.CamFollow.PwrupsCollctbls and turned 180 degrees.
			ChaturMesh.mesh = CameraFollow.CamFollow.PwrupsCollctbls[26];
			ChaturMesh.transform.localRotation = Quaternion.Euler(0f, 180f, 0f);
			if(LevelSelect.CurrentCity != "All") {
				GameplayTexts[16].text = "ysoy " + LevelSelect.LevelNo;
				GameplayTexts[16].font = Hindi; GameplayTexts[16].scale = new Vector3(7f, 7f, 7f);
			}
			else GameplayTexts[16].gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Invoked one second after each opening of CharDialgPopup.
	/// </summary>
	private void EnableStartButton() {
		StartButton.enabled = true;
	}

	/// <summary>
	/// Called every 30 s in endless mode. It raises both the current speed and the cap by 0.02, so
	/// later IncreaseSpeed ramps after a pause or revive reach the higher value; after three ticks
	/// the cap is 0.285. Nothing happens while GameSpeed is 0.
	/// </summary>
	private void IncraseGameSpeed() {
		if(GameSpeed != 0) {
			GameSpeed += .02f;
			PlayerMaxSpeed += .02f;
			if(GameConstants.CurrentLanguage == "Hindi") {
				MissionCompleteText.text = "LihM c<+k,WaA";
				MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
			}
			else MissionCompleteText.text = "Speed Increased";
			// Completion-banner pattern used throughout: slide the parent to y = -0.95 over 0.2 s,
			// then, after a 2 s delay, back to y = 0.4 over 0.1 s.
			HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
		}
	}

	/// <summary>
	/// Reads touches and the Escape key every frame.
	/// </summary>
	private void Update () {

		#region Touch_Controls
		// Touch handling runs only while ShouldMove is set. Hits, trivia, pause and the win screen
		// clear it, which blocks swipes.
		if (Input.touchCount > 0 && ShouldMove == true) {
            foreach (Touch touch in Input.touches) {
                switch (touch.phase) {
                    //Touch Started
                    case TouchPhase.Began:
						//Save Swipe time
                        fingerStartTime = Time.time;
                        // Each new touch restarts the swipe clock and origin.
                        fingerStartPos = touch.position;
                        break;
					//Touch cancelled
                    case TouchPhase.Canceled:
                        // Clearing IsSwiping on Canceled or Ended lets the next finger contact
                        // swipe again.
                        IsSwiping = false;
                        break;
					//Touch ended, next swipe can be made
                    case TouchPhase.Ended:
                        IsSwiping = false;
                        break;
					//Touch moving, checking for a swipe
                    case TouchPhase.Moved:
                        // This `return` leaves Update itself, not just the switch, so the
                        // remaining touches and the Escape check below are skipped for this frame.
                        // IsSwiping allows only one swipe per finger contact; it is cleared only
                        // when the touch ends or is cancelled.
                        if(IsSwiping == true || IsGameStarted == false) return;
						//Calculatinng the swipe time and length of finger's direction
						float gestureTime = Time.time - fingerStartTime;
                        // Straight-line distance in pixels from where the finger landed.
                        float gestureDist = (touch.position - fingerStartPos).magnitude;

                        //Swipe is valid
                        if(gestureTime < maxSwipeTime && gestureDist > minSwipeDist) {
                            Vector2 direction = touch.position - fingerStartPos;
                            Vector2 swipeType = Vector2.zero;
							// Set before the action starts, so later Moved events of the same
							// touch return early.
							IsSwiping = true;
							//Calculating swipe direction wheather it is left, right, up or down
                            if(Mathf.Abs(direction.x) > Mathf.Abs(direction.y)) {
                                swipeType = Vector2.right * Mathf.Sign(direction.x);
                            } else {
                                swipeType = Vector2.up * Mathf.Sign(direction.y);
                            }

                            // swipeType has exactly one non-zero component, so only one action
                            // starts per swipe.
                            if(swipeType.y != 0.0f) {
								//Direction is Up, player will jump
                                if(swipeType.y > 0.0f) {
                                    StartCoroutine("Jump");
                                }
								//Direction is down, player will slide
								else if(swipeType.y < 0.0f) {
                                    StartCoroutine("Slide");
                                }
                            }
                            if(swipeType.x != 0.0f) {
								//Direction is left
                                if(swipeType.x < 0.0f) {
                                    // Turns shift x by 1. From x = 0 a left turn is allowed and
                                    // reaches -1, where x < -0.5 blocks another left turn; the
                                    // right-hand guard mirrors this.
                                    if(transform.position.x >= -0.5)	//cannot do more than once
                                    StartCoroutine("TurnLeft");
                                }
								//Direction is right
                                else {
                                    if(transform.position.x <= 0.5)	//cannot do more than once
                                    StartCoroutine("TurnRight");
                                }
                            }
                        }
                    break;
                }
            }
        }
		#endregion

		#region Keyboard_Controls
		// Escape acts on the frontmost state: the first active popup in this order wins. Trivia is
		// answered with "Option2", which closes it and resumes, and with nothing open the game
		// pauses.
		if(Input.GetKeyDown(KeyCode.Escape)) {
			if(CharDialgPopup.activeSelf) {StartCoroutine("ButtonActions", "ShowMissions"); }
			else if(MissionsTexts[0].transform.parent.gameObject.activeSelf) {StartCoroutine("ButtonActions", "StartGame"); }
			else if(HudObjects[2].activeSelf) {StartCoroutine("ButtonActions", "Resume"); }
			else if(PopupLose.activeSelf) {StartCoroutine("ButtonActions", "Restart"); }
			else if(PopupTrivia.activeSelf) {StartCoroutine("ChoseOption", "Option2"); }
			else if(BonusTrivia.activeSelf) {StartCoroutine("ButtonActions", "HideBonus"); }
			else if(RevivePopup.activeSelf) {StartCoroutine("ButtonActions", "NoToRevive"); }
			else StartCoroutine("ButtonActions", "Pause");
		}
		#endregion
	}

	/// <summary>
	/// Wakes the Rigidbody whenever physics puts it to sleep, because its movement comes from
	/// tweens rather than forces.
	/// </summary>
	void FixedUpdate() {
		if(rb.IsSleeping()) rb.WakeUp();
	}

	/// <summary>
	/// Losing focus mid-run pauses the game through the same path as the pause button.
	/// </summary>
	private void OnApplicationFocus(bool IsFocus) {
		if(!IsFocus && IsGameStarted) {
			StartCoroutine("ButtonActions", "Pause");
		}
	}
	
	//Checking for collision of player with obstacles, if hits then show continue
	void OnCollisionEnter(Collision coll) {
		// Ignoring the pair permanently means this obstacle can never hit the player again, even
		// after invincibility ends.
		if(IsInvincibilityActive) {
			Physics.IgnoreCollision(coll.collider, PlayerCollider, true);
			return;
		}
		// Obstacles count only while DeleteObstaclesGO is inactive.
		if(coll.gameObject.CompareTag("Obstacles") && DeleteObstaclesGO.activeSelf == false) {
			// Without the jump boost, a bridge is passed through and ignored from then on. With
			// the boost active, a bridge hit stops the run like any other obstacle.
			if(coll.gameObject.name == "Bridge" && IsJumpActive == false) {
				Physics.IgnoreCollision(coll.collider, PlayerCollider, true);
				return;
			}
			// Hit sequence: stop the speed ramp, cancel any lane tween on the transform, switch to
			// kinematic and glide back to LastPosition over 0.2 s, then stop speed, input and
			// scoring.
			StopCoroutine("IncreaseSpeed");
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[2]);	//Play obstacle hit sound
			HOTween.Kill(transform);
			rb.isKinematic = true;
			HOTween.To(transform, .2f,
			new TweenParms().Prop("localPosition", LastPosition, false).Ease(EaseType.EaseOutQuint).OnComplete( () => {
				LastPosition = transform.position;
			}).UpdateType(UpdateType.FixedUpdate)
			);
			GameSpeed = 0f;
			PlayerAnim.CrossFade("hit");
			CancelInvoke("ScoreUpdate");
			ShouldMove = false;
			//Deleting obstacles if it is not bridge, as bridge needs to stay there
			if(coll.gameObject.name != "Bridge") coll.gameObject.SetActive(false);
			// A revive is offered only when coins cover its price. All timed powerup bars share
			// the "PowerUpActive" id, so one Pause call freezes them until YesToRevive plays them
			// forward. Without enough coins the lose popup follows.
			if(GameConstants.TotalCoins >= CoinsForRevive) {
				RevivePopup.SetActive(true);	//Show continue popup
				if(HOTween.IsTweening("PowerUpActive")) {
					HOTween.Pause("PowerUpActive");
				}
				RevivecoinsText.text = CoinsForRevive.ToString();
			}
			else StartCoroutine("ShowLosePopup");
		}
	}

	/// <summary>
	/// TriviaBonus.AskTrivia runs before TriviaQuestion is read. After 0.1 s the popup is reset to
	/// its first state: the two choice buttons shown, the answer and its button hidden, and the
	/// labels localized.
	/// </summary>
	IEnumerator ShowTriviaPopup() {
		TriviaBonus.AskTrivia(); 
		// The reward-coins sprite is put back at its start position for each question, because
		// ChoseOption flies it to the HUD.
		TriviaBonusCoins.transform.localPosition = new Vector3(.55f, -.5f, -.1f); TriviaBonusCoins.gameObject.SetActive(true);
		yield return new WaitForSeconds(.1f); 
		
		PopupTriviaTexts[1].transform.parent.gameObject.SetActive(true);
		PopupTriviaTexts[2].transform.parent.gameObject.SetActive(true);
		PopupTriviaTexts[3].transform.parent.gameObject.SetActive(false); 
		PopupTriviaTexts[4].transform.parent.gameObject.SetActive(false);
		if(GameConstants.CurrentLanguage == "Hindi") {
			PopupTriviaTexts[0].font = Hindi; PopupTriviaTexts[0].scale = new Vector3(4f, 4f, 4f);
			PopupTriviaTexts[1].text = "mRrj fn[kkvks"; PopupTriviaTexts[1].font = Hindi; PopupTriviaTexts[1].scale = new Vector3(4f, 4f, 4f);
			PopupTriviaTexts[2].text = "NksM+ nsA"; PopupTriviaTexts[2].font = Hindi; PopupTriviaTexts[2].scale = new Vector3(4f, 4f, 4f);
			PopupTriviaTexts[3].font = Hindi; PopupTriviaTexts[3].scale = new Vector3(3f, 3f, 3f);
			PopupTriviaTexts[4].text = "fey x;kA"; PopupTriviaTexts[4].font = Hindi; PopupTriviaTexts[4].scale = new Vector3(4f, 4f, 4f);
			PopupTriviaTexts[6].text = "f=fo;k iz’u"; PopupTriviaTexts[6].font = Hindi; PopupTriviaTexts[6].scale = new Vector3(5f, 5f, 5f);
		}
		else {
			PopupTriviaTexts[1].text = "Show Answer";
			PopupTriviaTexts[2].text = "Skip";
		}
		PopupTriviaTexts[0].text = TriviaBonus.TriviaQuestion;

		PopupTrivia.SetActive(true);
	}

	/// <summary>
	/// Hides the trivia tutorial popup only the first time and records that a question was asked.
	/// </summary>
	private void HideTriviaTut(string str) {
		if(GameConstants.IsTriviaQuestionAsked == false) {
			TriviaTutPopup.SetActive(false);
			GameConstants.IsTriviaQuestionAsked = true;
		}
	}

	/// <summary>
	/// "Option1" reveals the answer and pays the reward but keeps the game stopped. Any other
	/// option closes the popup and resumes after a countdown, so after the answer a second call
	/// with another option is what resumes play.
	/// </summary>
	IEnumerator ChoseOption(string option) {
		if(option == "Option1") {
			PopupTriviaTexts[3].text = TriviaBonus.TriviaCorrectOpt;
			PopupTriviaTexts[1].transform.parent.gameObject.SetActive(false);
			PopupTriviaTexts[2].transform.parent.gameObject.SetActive(false);

			PopupTriviaTexts[3].transform.parent.gameObject.SetActive(true);
			PopupTriviaTexts[4].transform.parent.gameObject.SetActive(true);
			// Lifetime count of correct answers. The achievement call repeats on every answer from
			// the 25th on.
			GameConstants.TotalCorrectTrivia++;
			if(GameConstants.TotalCorrectTrivia >= 25)
				UDServices.UnlockAchievement("ach_super_smart");
			// 200 stars add 40 to the run score through the StarCounts / 5 term.
			TotalCorrectChatur++; StarCounts += 200;
			UDServices.TrackGAEvent("Chatur Click ", "viewed for Level ", LevelSelect.LevelNo.ToString());
			UDServices.TrackGAEvent("Chatur Click ", "viewed for City ", LevelSelect.CurrentCity);
			UDServices.TrackGAEvent("Chatur Click ", "viewed Overall ", GameConstants.TotalCorrectTrivia.ToString());
			
			// The coins sprite flies to the HUD coin icon in 0.5 s. Only on arrival are 100 coins
			// added and the icon pulsed.
			HOTween.To(TriviaBonusCoins, .5f,
			new TweenParms().Prop("position", HudObjects[6].transform.position, false).Ease(EaseType.EaseInCirc).OnComplete(
				()=> { TriviaBonusCoins.gameObject.SetActive(false); GameConstants.TotalCoins += 100;
				coinsText.text = GameConstants.TotalCoins.ToString("0000");HOTween.From(HudObjects[6].transform, .3f, new TweenParms()
				.Prop("localScale", new Vector3(1.7f, 1.7f, 1.7f), false).Ease(EaseType.Linear));}));
			yield return new WaitForSeconds(.2f);
		}
		else {
			// Invincibility is cleared here. The trivia pickup counted as a powerup, so the
			// powerup form of mission 3 is checked again.
			IsInvincibilityActive = false; PopupTrivia.SetActive(false);
			if(Missions.MsnPowerups != 0 && PowerupsCollectedHere >= Missions.MsnPowerups && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false);
				Mission3CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";
				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
				HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
			// All-missions test, repeated throughout. When missions 1, 2 and 3 are saved as
			// complete and the level is not yet marked, it marks the level, makes the player
			// invincible, clears obstacles and shows the win screen after 2 s.
			if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
			&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
				IsInvincibilityActive = true;
				StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
				DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
			}
			else {
				// Counts down 3, 2, 1 at 0.5 s each, about 1.5 s in all. Then running, physics,
				// input, the speed ramp and scoring restart.
				CountdownText.transform.parent.gameObject.SetActive(true);
				for(int i = 3; i > 0; i--) {
					CountdownText.text = i.ToString();
					HOTween.From(CountdownText.transform, .4f, new TweenParms()
					.Prop("localScale", new Vector3(3f, 3f, 3f), false).Ease(EaseType.EaseOutSine));
					yield return new WaitForSeconds(.5f);
				}
				CountdownText.transform.parent.gameObject.SetActive(false);
				PlayerAnim.CrossFade("run");
				rb.isKinematic = false;
				ShouldMove = true;
				UDServices.TrackGAEvent("Chatur Click ", "Skipped for Level ", LevelSelect.LevelNo.ToString());
				UDServices.TrackGAEvent("Chatur Click ", "Skipped for City ", LevelSelect.CurrentCity);
				UDServices.TrackGAEvent("Chatur Click ", "Skipped Overall ", GameConstants.TotalCorrectTrivia.ToString());
				StartCoroutine("IncreaseSpeed");
				InvokeRepeating("ScoreUpdate", 0f, 0.5f);
			}
		}
	}

	/// <summary>
	/// The bar width is EnergyLevel × 9 at a fixed height of 100. An energy level of 60 gives width
	/// 540, and both labels read "60%".
	/// </summary>
	void UpdateEnergyMeter() {
		EnergyBar.dimensions = new Vector2((GameConstants.EnergyLevel * 9), 100);
		string str = GameConstants.EnergyLevel + "%";
		EnergyMeterPercentage[1].text = EnergyMeterPercentage[0].text = str;
	}

	/// <summary>
	/// Ends a lost run. Run score is score + StarCounts / 5 (integer division, so 47 stars give 9)
	/// + 500 per mission completed this run + 3 per powerup. Score 300, 47 stars, one mission and
	/// two powerups give 300 + 9 + 500 + 6 = 815.
	/// </summary>
	IEnumerator ShowLosePopup() {
		int runScore = Mathf.CeilToInt(score + (StarCounts/5) +  (Mission1CompletedHere ? 500 : 0) + (Mission2CompletedHere ? 500 : 0) + (Mission3CompletedHere ? 500 : 0) + PowerupsCollectedHere * 3);
		// Best score and best distance are stored separately, and each is replaced only when
		// beaten.
		if(runScore > GameConstants.GetLevelScore(LevelSelect.LevelNo)) GameConstants.SetLevelScore(LevelSelect.LevelNo, runScore);
		if(GameConstants.GetLevelDistance(LevelSelect.LevelNo) < score) GameConstants.SetLevelDistance(LevelSelect.LevelNo, score);
		UpdateEnergyMeter();
		
		WinLoseBtns[0].transform.localPosition = new Vector3(-.6f, -2f, -.3f);
		WinLoseBtns[1].transform.localPosition = new Vector3(.6f, -2f, -.3f);
		WinLoseBtns[2].SetActive(false);
		// Lifetime distance. For every threshold already passed, UnlockAchievement is called again
		// on each later run.
		GameConstants.TotalDistanceTravelled += score;
		if(GameConstants.TotalDistanceTravelled >= 1000) UDServices.UnlockAchievement("ach_the_casual_runner");
		if(GameConstants.TotalDistanceTravelled >= 5000) UDServices.UnlockAchievement("ach_the_road_runner");
		if(GameConstants.TotalDistanceTravelled >= 10000) UDServices.UnlockAchievement("ach_the_super_runner");
		if(GameConstants.TotalDistanceTravelled >= 25000) UDServices.UnlockAchievement("ach_the_fantastic_runner");
		if(GameConstants.TotalDistanceTravelled >= 50000) UDServices.UnlockAchievement("ach_the_incredible_runner");
		if(GameConstants.TotalDistanceTravelled >= 75000) UDServices.UnlockAchievement("ach_the_iconic_runner");
		if(GameConstants.TotalDistanceTravelled >= 100000) UDServices.UnlockAchievement("ach_the_marathon_runner");
		
		UDServices.TrackGAEvent("Powerwup Collected ", "On level " + LevelSelect.LevelNo, PowerupsCollectedHere.ToString());
		UDServices.TrackGAEvent("Total Powerwup Collected ", "On level " + LevelSelect.LevelNo, GameConstants.TotalPowerupsCollected.ToString());
		// Stops the background scrolling loops started in StartGame.
		HOTween.Kill(CityElements.transform); HOTween.Kill(CityClouds[0].transform); HOTween.Kill(CityClouds[1].transform);
		if(GameConstants.CurrentCharacter == "Mo") {
			GameConstants.TotalDistanceWithMo += score;
			LosePlayerAnim[0].gameObject.SetActive(true); LosePlayerAnim[0].Play("lose");
		}
		else { 
			GameConstants.TotalDistanceWithKi += score;
			LosePlayerAnim[1].gameObject.SetActive(true); LosePlayerAnim[1].Play("lose");
		}

		// Loss count and city distance are saved before the wait, together with the other stats.
		GameConstants.TotalLoseCounts++;
		if(GameConstants.TotalLoseCounts >= 500) UDServices.UnlockAchievement("ach_never_back_down");
		GameConstants.SetCityDistance(LevelSelect.CurrentCity, GameConstants.GetCityDistance(LevelSelect.CurrentCity) + score);
		PopupTrivia.SetActive(false);
		// The popup appears 0.3 s after the stats are saved, once IsGameStarted is cleared.
		yield return new WaitForSeconds(.3f);
		IsGameStarted = false;
		PopupLoseTexts[0].text = runScore.ToString("0000");

		PopupLoseTexts[1].text = GameConstants.GetLevelScore(LevelSelect.LevelNo).ToString("0000");
		PopupLoseTexts[2].text = StarCounts.ToString("0000");
		// Clearing the flag is all a collected flight bonus changes here.
		if(IsBonusCollected) { //If bonus collected
			IsBonusCollected = false;
		}
		PopupLose.SetActive(true);
	}

	/// <summary>
	/// Dispatches on tag or name, and the first match wins. The order is the Star tag, the names
	/// "Magnet", "JumpingShoe" and "Twox", names with "hat" at index 1 such as "Chatur", and then
	/// the Collectible and BonusItem tags.
	/// </summary>
	private void OnTriggerEnter(Collider col) {
		if(col.gameObject.CompareTag("Star")) {
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[1], .6f);
			StarCounts++;
			GameConstants.TotalCoins++;
			// Unlocks only when TotalCoins lands inside 5000–5010 or 15000–15010 right after a
			// star. A total that moves past the window by other means, such as the 100-coin trivia
			// reward, does not unlock here.
			if(GameConstants.TotalCoins >= 5000 && GameConstants.TotalCoins <= 5010) UDServices.UnlockAchievement("ach_star_collector");
			else if(GameConstants.TotalCoins >= 15000 && GameConstants.TotalCoins <= 15010) UDServices.UnlockAchievement("ach_super_star_collector");
			coinsText.text = GameConstants.TotalCoins.ToString("0000");
			// Killing the running pulse first keeps rapid pickups from stacking scale tweens on
			// the icon.
			if(HOTween.IsTweening(HudObjects[6].transform)) HOTween.Kill(HudObjects[6].transform);
			HOTween.From(HudObjects[6].transform, .05f, new TweenParms()
				.Prop("localScale", new Vector3(1.3f, 1.3f, 1.3f), false).Ease(EaseType.Linear));
			col.gameObject.SetActive(false);
			PlayerAnims[0].Play();
			// A MsnCoins of 0 means the level has no coin mission. The test is strict, so with a
			// target of 50 the mission completes on the 51st star.
			if(Missions.MsnCoins != 0 && StarCounts > Missions.MsnCoins && GameConstants.GetMission1Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission1Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false); Mission1CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission1Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission1Text + " - ^CFFFF00FF Completed";
				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			    HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
				
				if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
				&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
					StartCoroutine("ShowMissionCheers", true); IsInvincibilityActive = true; GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
					Invoke("ShowWinScreen", 2f); DeleteObstaclesGO.SetActive(true);
				}
			}
		}
		else if(col.gameObject.name == "Magnet") {
			// The first magnet ever shows a tutorial. Its text tween uses time-scale-independent
			// updates, so it runs while Time.timeScale 0 freezes the game. Three one-second yoyo
			// loops hold the game for about 3 s before OnComplete restores time.
			if(GameConstants.IsMagnetTutShown == false) {
				GameConstants.IsMagnetTutShown = true;
				if(GameConstants.CurrentLanguage == "English") {
					CharTutDialogs.text = "This power-up will attract all nearby coins";
				}
				else {
					CharTutDialogs.text = ";g ikojvi vkj&ikl ds flDdksa dks vkdf”kZr djsxkA";
					CharTutDialogs.font = Hindi; CharTutDialogs.scale = new Vector3(4f, 4f, 4f);
				}
				
				HOTween.To(CharTutDialogs.transform, 1f,
					new TweenParms().Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false)
					.Loops(3, LoopType.Yoyo).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate)
					.OnStart(()=> {
						TutorialPopup.SetActive(true);
						Time.timeScale = 0;
					})
					.OnComplete(()=> {
						TutorialPopup.SetActive(false);
						Time.timeScale = 1;
					})
				);
			}
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[4], .6f);
			IsMagnetActive = true;
			PlayerAnims[1].Play();
			PowerupsCollectedHere++;
			GameConstants.TotalPowerupsCollected++;
			if(GameConstants.TotalPowerupsCollected >= 1000 && GameConstants.TotalPowerupsCollected <= 1002) UDServices.UnlockAchievement("ach_super_human");
			// Picking up a magnet while one is running kills the bar tween and the pending
			// deactivation, so the timer restarts at full length.
			if(IsInvoking("DeactivateMagnet")) {
				HOTween.Kill(PowerupBars[0]);
				CancelInvoke("DeactivateMagnet");
			}
			PowerupBars[0].gameObject.SetActive(true);
			PowerupBars[0].dimensions = new Vector2(1100, 220);
			col.gameObject.SetActive(false);
			// Duration is (MagnetPowerLevel + 1) × 5 s, so level 0 lasts 5 s and level 2 lasts 15
			// s. DeactivateMagnet is scheduled with the same duration when the bar tween starts.
			HOTween.To(PowerupBars[0], (GameConstants.MagnetPowerLevel+1) * 5, new TweenParms()
			.Prop("dimensions", new Vector2(100, 220), false).Id("PowerUpActive").Ease(EaseType.Linear)
			.OnStart(()=> { Invoke("DeactivateMagnet", (GameConstants.MagnetPowerLevel+1) * 5); }) );
		}
		else if(col.gameObject.name == "JumpingShoe") {
			// Same first-time tutorial as the magnet, for the jump boost.
			if(GameConstants.IsBoostTutShown == false) {
				GameConstants.IsBoostTutShown = true;
				if(GameConstants.CurrentLanguage == "English") {
					CharTutDialogs.text = "This power-up makes you jump higher";
				}
				else {
					CharTutDialogs.text = ";g ikojvi vkidh tEi nqxquh djsxh";
					CharTutDialogs.font = Hindi; CharTutDialogs.scale = new Vector3(4f, 4f, 4f);
				}
				
				HOTween.To(CharTutDialogs.transform, 1f,
					new TweenParms().Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false)
					.Loops(3, LoopType.Yoyo).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate)
					.OnStart(()=> {
						TutorialPopup.SetActive(true);
						Time.timeScale = 0;
					})
					.OnComplete(()=> {
						TutorialPopup.SetActive(false);
						Time.timeScale = 1;
					})
				);
			}
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[4], .6f);
			// While IsJumpActive is set, Jump uses the high jump and bridges collide.
			IsJumpActive = true;
			PlayerAnims[1].Play();
			PowerupsCollectedHere++;
			GameConstants.TotalPowerupsCollected++;
			if(GameConstants.TotalPowerupsCollected >= 1000 && GameConstants.TotalPowerupsCollected <= 1002) UDServices.UnlockAchievement("ach_super_human");
			// Re-collecting restarts the jump timer, as for the magnet.
			if(IsInvoking("DeactivateJump")) {
				HOTween.Kill(PowerupBars[1]);
				CancelInvoke("DeactivateJump");
			}
			PowerupBars[1].gameObject.SetActive(true);
			PowerupBars[1].dimensions = new Vector2(1100, 220);
			// Lasts (JumpPowerLevel + 1) × 5 s.
			HOTween.To(PowerupBars[1], (GameConstants.JumpPowerLevel + 1) * 5, new TweenParms()
			.Prop("dimensions", new Vector2(100, 220), false).Id("PowerUpActive").Ease(EaseType.Linear)
			.OnStart(()=> { Invoke("DeactivateJump", (GameConstants.JumpPowerLevel + 1) * 5); }) );
			col.gameObject.SetActive(false);
		}
		else if(col.gameObject.name == "Twox") {
			// Same first-time tutorial, for the score multiplier.
			if(GameConstants.IsMultiplierTutShown == false) {
				GameConstants.IsMultiplierTutShown = true;
				if(GameConstants.CurrentLanguage == "English") {
					CharTutDialogs.text = "This power-up makes your score double"; }
				else {
					CharTutDialogs.text = ";g ikojvi vkidk Ldksj nqxuk djsxkA";
					CharTutDialogs.font = Hindi; CharTutDialogs.scale = new Vector3(4f, 4f, 4f);
				}
				
				HOTween.To(CharTutDialogs.transform, 1f,
					new TweenParms().Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false)
					.Loops(3, LoopType.Yoyo).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate)
					.OnStart(()=> {
						TutorialPopup.SetActive(true);
						Time.timeScale = 0;
					})
					.OnComplete(()=> {
						TutorialPopup.SetActive(false);
						Time.timeScale = 1;
					})
				);
			}

			// The indicator pulses in an endless loop until DeactivateMultiplier kills it.
			HudObjects[7].gameObject.SetActive(true);
			HOTween.From(HudObjects[7].transform, .15f, new TweenParms()
				.Prop("localScale", new Vector3(1.3f, 1.3f, 1.3f), false).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
			
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[4], .6f);
			IsMultiplierActive = true;
			PlayerAnims[1].Play();
			PowerupsCollectedHere++;
			GameConstants.TotalPowerupsCollected++;
			if(GameConstants.TotalPowerupsCollected >= 1000 && GameConstants.TotalPowerupsCollected <= 1002) UDServices.UnlockAchievement("ach_super_human");
			if(IsInvoking("DeactivateMultiplier")) {
				HOTween.Kill(PowerupBars[2]);
				CancelInvoke("DeactivateMultiplier");
			}
			// ScoreUpdate adds ScoreMultiplier each tick, so score grows by 4 per second instead
			// of 2.
			ScoreMultiplier = 2;
			PowerupBars[2].gameObject.SetActive(true);
			PowerupBars[2].dimensions = new Vector2(1100, 220);
			// Lasts (MultiplierLevel + 1) × 5 s.
			HOTween.To(PowerupBars[2], (GameConstants.MultiplierLevel + 1) * 5, new TweenParms()
			.Prop("dimensions", new Vector2(100, 220), false).Id("PowerUpActive").Ease(EaseType.Linear)
			.OnStart(()=> { Invoke("DeactivateMultiplier", (GameConstants.MultiplierLevel + 1) * 5); }) );
			col.gameObject.SetActive(false);
		}
		else if(col.gameObject.name.Substring (1, 3) == "hat") { //Checking item name for Chatur to show trivia
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[3], .6f);
			//Activating bonus and Trivia popups
			ShouldMove = false;
			GameSpeed = 0f;
			PowerupsCollectedHere++;
			PlayerAnim.CrossFade("idle");
			CancelInvoke("ScoreUpdate");
			col.gameObject.SetActive(false);
			StartCoroutine("ShowTriviaPopup");
		}
		else if(col.gameObject.CompareTag("Collectible")) {
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[3], .6f);
			PlayerAnims[1].Play();
			col.gameObject.SetActive(false);
			// The saved count rises only while it is below the target, so extra pickups after
			// completion change nothing. With a target of 10, the tenth pickup completes mission
			// 2.
			if(GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) < GameConstants.LevelCollectibles[LevelSelect.LevelNo - 1]) {
				GameConstants.SetLevelCollectibles(LevelSelect.LevelNo, GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) + 1);
				CollectibleText.text = GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) + "/" + GameConstants.LevelCollectibles[LevelSelect.LevelNo - 1].ToString();
				StartCoroutine("ShowMissionCheers", false);
				
				if(GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) >=
				GameConstants.LevelCollectibles[LevelSelect.LevelNo - 1]) {
					GameConstants.SetMission2Completed(LevelSelect.LevelNo, true);
					Mission2CompletedHere = true;
					if(GameConstants.CurrentLanguage == "Hindi") {
						MissionCompleteText.text = GameConstants.Mission2Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
						MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
					}
					else MissionCompleteText.text = GameConstants.Mission2Text + " - ^CFFFF00FF Completed";
					HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
					.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
					HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
					.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
					if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
					&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
						StartCoroutine("ShowMissionCheers", true); IsInvincibilityActive = true; GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
						Invoke("ShowWinScreen", 2f);
						DeleteObstaclesGO.SetActive(true);
					}
				}
			}
		}
		else if(col.gameObject.CompareTag("BonusItem")) {
			// The first flight pickup shows its tutorial, using scale 3 for the Hindi text.
			if(GameConstants.IsFlyingTutShown == false) {
				GameConstants.IsFlyingTutShown = true;
				if(GameConstants.CurrentLanguage == "English") {
					CharTutDialogs.text = "This power-up will make you fly for few seconds";
				}
				else {
					CharTutDialogs.text = ";g ikojvi FkksMs lasdM ds fy, vkidks mMus nsxkA";
					CharTutDialogs.font = Hindi; CharTutDialogs.scale = new Vector3(3f, 3f, 3f);
				}
				
				HOTween.To(CharTutDialogs.transform, 1f,
					new TweenParms().Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false)
					.Loops(3, LoopType.Yoyo).Ease(EaseType.Linear).UpdateType(UpdateType.TimeScaleIndependentUpdate)
					.OnStart(()=> {
						TutorialPopup.SetActive(true);
						Time.timeScale = 0;
					})
					.OnComplete(()=> {
						TutorialPopup.SetActive(false);
						Time.timeScale = 1;
					})
				);
			}
			// The city backdrop is hidden during flight; FlyPower shows it again on landing.
			CityElements.gameObject.SetActive(false); CityClouds[0].gameObject.SetActive(false);
			CityClouds[1].gameObject.SetActive(false);
			
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[3], .6f);
			GameConstants.TotalPowerupsCollected++;
			if(GameConstants.TotalPowerupsCollected >= 1000 && GameConstants.TotalPowerupsCollected <= 1002) UDServices.UnlockAchievement("ach_super_human");
            // This pickup adds to PowerupsCollectedHere inside FlyPower rather than here.
            StartCoroutine("FlyPower");
			// Also adds one to the city's item counter, as Start does.
			if(LevelSelect.CurrentCity == "Africa") {
				GameConstants.TotalAfricaItemsCollected++;
			}
			else if(LevelSelect.CurrentCity == "Rio") {
				GameConstants.TotalRioItemsCollected++;
			}
			else if(LevelSelect.CurrentCity == "London") {
				GameConstants.TotalLondonItemCollected++;
			}
			else if(LevelSelect.CurrentCity == "Italy") {
				GameConstants.TotalItalyItemCollected++;
			}
			else if(LevelSelect.CurrentCity == "USA"){
				GameConstants.TotalUSAItemCollected++;
			}
			else if(LevelSelect.CurrentCity == "India") {
				GameConstants.TotalIndiaItemCollected++;
			}
			col.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Leaving an obstacle's trigger counts as clearing it. A slide counts first if both flags are
	/// set, otherwise a jump; passing while running upright counts nothing.
	/// </summary>
	private void OnTriggerExit(Collider col) {
		if(col.gameObject.CompareTag("Obstacles")) {
			if(IsSliding) TotalSlides++;
			else if(IsJumping) TotalJumps++;
			// Mission 3 can be a jump target or a slide target, and a zero target means that form
			// is unused. The jump form is tested first.
			if(Missions.MsnJumps != 0 && TotalJumps >= Missions.MsnJumps && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";

				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			    HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
			else if(Missions.MsnSlides != 0 && TotalSlides >= Missions.MsnSlides && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";
				
				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			    HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
			
			if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
			&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
				IsInvincibilityActive = true;
				StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
				DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
			}
		}
	}
	
	/// <summary>
	/// Invoked 2 s after the all-missions test passes. It shows the win layout, stops the run,
	/// saves best distance and score, adjusts HighScore and submits it, unlocks the next level, and
	/// updates distance stats and achievements.
	/// </summary>
	private void ShowWinScreen() {
		if(GameConstants.CurrentLanguage == "English") {
			GameOverText.text = "Level Complete";
		}
		else {
			GameOverText.text = "ysoy iqjk gqvkA"; GameOverText.font = Hindi; GameOverText.scale = new Vector3(5f, 5f, 5f);
		}
		UpdateEnergyMeter();
		
		PopupLose.SetActive(true); IsGameStarted = false;
		HOTween.Kill(CityElements.transform); HOTween.Kill(CityClouds[0].transform); HOTween.Kill(CityClouds[1].transform);
		// Achievements for finishing levels 25 and 50.
		if(LevelSelect.LevelNo == 25) UDServices.UnlockAchievement("ach_winner");
		else if(LevelSelect.LevelNo == 50) UDServices.UnlockAchievement("ach_champion");
		if(GameConstants.GetLevelDistance(LevelSelect.LevelNo) < score) GameConstants.SetLevelDistance(LevelSelect.LevelNo, score);
		WinLoseBtns[0].transform.localPosition = new Vector3(-.8f, -2f, -.3f);
		WinLoseBtns[1].transform.localPosition = new Vector3(0f, -2f, -.3f);
		WinLoseBtns[2].SetActive(true); 
		WinLoseBtns[2].transform.localPosition = new Vector3(.8f, -2f, -.3f);
		ShouldMove = false;
		GameSpeed = 0f;
		PlayerAnim.CrossFade("idle");
		CancelInvoke("ScoreUpdate");
		// HighScore drops this level's old best, the best is updated, and the new best is added
		// back, so HighScore changes only by the improvement. 5000 with an old best of 800 and a
		// run of 1000 becomes 5200; a run of 600 leaves it at 5000.
		GameConstants.HighScore -= GameConstants.GetLevelScore(LevelSelect.LevelNo);
		int runScore = Mathf.CeilToInt(score + (StarCounts/5) +  (Mission1CompletedHere ? 500 : 0) + (Mission2CompletedHere ? 500 : 0) + (Mission3CompletedHere ? 500 : 0) + PowerupsCollectedHere * 3);
		if(runScore > GameConstants.GetLevelScore(LevelSelect.LevelNo))
			GameConstants.SetLevelScore(LevelSelect.LevelNo, runScore);
		UDServices.TrackGAEvent("Powerwup Collected ", "On level " + LevelSelect.LevelNo, PowerupsCollectedHere.ToString());
		UDServices.TrackGAEvent("Total Powerwup Collected ", "On level " + LevelSelect.LevelNo, GameConstants.TotalPowerupsCollected.ToString());
		GameConstants.HighScore += GameConstants.GetLevelScore(LevelSelect.LevelNo);
		Debug.Log(runScore + "...." + GameConstants.HighScore);
		UDServices.SubmitLeaderboardScore(GameConstants.HighScore);
		
		// Unlocks the level after this one.
		GameConstants.SetLevelUnlocked(LevelSelect.LevelNo + 1, true);
		GameConstants.SetCityDistance(LevelSelect.CurrentCity, GameConstants.GetCityDistance(LevelSelect.CurrentCity) + score);
		GameConstants.TotalDistanceTravelled += score;
		if(GameConstants.TotalDistanceTravelled >= 1000) UDServices.UnlockAchievement("ach_the_casual_runner");
		if(GameConstants.TotalDistanceTravelled >= 5000) UDServices.UnlockAchievement("ach_the_road_runner");
		if(GameConstants.TotalDistanceTravelled >= 10000) UDServices.UnlockAchievement("ach_the_super_runner");
		if(GameConstants.TotalDistanceTravelled >= 25000) UDServices.UnlockAchievement("ach_the_fantastic_runner");
		if(GameConstants.TotalDistanceTravelled >= 50000) UDServices.UnlockAchievement("ach_the_incredible_runner");
		if(GameConstants.TotalDistanceTravelled >= 75000) UDServices.UnlockAchievement("ach_the_iconic_runner");
		if(GameConstants.TotalDistanceTravelled >= 100000) UDServices.UnlockAchievement("ach_the_marathon_runner");
		if(GameConstants.CurrentCharacter == "Mo") { GameConstants.TotalDistanceWithMo += score; LosePlayerAnim[0].gameObject.SetActive(true); LosePlayerAnim[0].Play("victory"); }
		else { GameConstants.TotalDistanceWithKi += score; LosePlayerAnim[1].gameObject.SetActive(true); LosePlayerAnim[1].Play("victory"); }
		// Achievement once both characters have reached 10000 total distance.
		if(GameConstants.TotalDistanceWithMo >= 10000 && GameConstants.TotalDistanceWithKi >= 10000) UDServices.UnlockAchievement("ach_equality");

		PopupLoseTexts[0].text = runScore.ToString("0000");
		PopupLoseTexts[1].text = GameConstants.GetLevelScore(LevelSelect.LevelNo).ToString("0000");
		PopupLoseTexts[2].text = StarCounts.ToString("0000");
		if(IsBonusCollected) { //If bonus collected
			IsBonusCollected = false;
		}
	}
	#endregion

	#region Class_Methods
	
	//Resetting variable values after power up ends
	private void PowerupOver() {
		GameSpeed = 0.225f;		// Player's default speed
		PlayerCollider.center = new Vector3(0f, 0.317f, 0.11f);
		HOTween.To(transform, .5f, new TweenParms()
			.Prop("localPosition", new Vector3(0f, -.9f, 0f), true).Ease(EaseType.EaseOutSine));
		PlayerAnim.CrossFade("run");
	}
	
	//Procedure for flying power
	IEnumerator FlyPower() {
		IsBonusCollected = true; IsInvincibilityActive = true;
		GameObject go = (GameObject) Instantiate(FlyStarPattern);
		IsFlying = true;
		// The flight counts as a powerup for the run score and for mission 3.
		rb.isKinematic = true; PowerupsCollectedHere++;
		PlayerAnim.CrossFade("flystart");
		HOTween.To(transform, .5f,
		new TweenParms().Prop("localPosition", new Vector3(0f, 1.9f, 0f), false).Ease(EaseType.EaseOutSine).
		OnStart( ()=> { IsInFlight = true; }).OnComplete(()=> {PlayerAnims[2].Play(); IsInFlight = false;}));
		GameSpeed = .5f;
		ScoreMultiplier = 3;
		// Stops any jump tween on the collider, so it cannot overwrite the raised centre.
		HOTween.Kill(PlayerCollider);
		// A collider centre at y = 4 keeps ground obstacles from touching it while flying.
		PlayerCollider.center = new Vector3(0, 4f, .11f);
		yield return new WaitForSeconds(5);
		Destroy(go);
		// The landing steps are skipped when the lose popup is already showing.
		if(PopupLose.activeSelf == false) {
			GameSpeed = .225f;
			rb.isKinematic = false;
			PlayerAnims[2].Stop();
			PlayerAnim.CrossFade("flyend");
			ScoreMultiplier = 1;
			CityElements.gameObject.SetActive(true); CityClouds[0].gameObject.SetActive(true);
			CityClouds[1].gameObject.SetActive(true); 
			// Collider centre back to the standing value.
			PlayerCollider.center = new Vector3(0f, 0.317f, 0.11f);
			HOTween.To(transform, .5f,
			new TweenParms().Prop("localPosition", new Vector3(transform.position.x, 0f, 0f), false).OnStart(()=> { IsInFlight = true; }).Ease(EaseType.Linear));
			yield return new WaitForSeconds(.6f);
			PlayerAnim.CrossFade("run");
			yield return new WaitForSeconds(1f);
			IsInFlight = false;
			IsFlying = false;

			// Invincibility lasts about 2.6 s after the descent starts: 0.6 s + 1 s + 1 s.
			yield return new WaitForSeconds(1f);
			IsInvincibilityActive = false;
			if(Missions.MsnPowerups != 0 && PowerupsCollectedHere >= Missions.MsnPowerups && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";

				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			    HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
			if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
			&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
				IsInvincibilityActive = true;
				StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
				DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
			}
		}
	}

	//Updating score, invoked every 0.5 seconds
	private void ScoreUpdate() {
		if(GameConstants.IsTutorialOver == false) return;
		score += ScoreMultiplier;
		ScoreText.text = score.ToString("0000") + " m";
		if(LevelSelect.CurrentCity == "All") return;
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false)
		{
			// A MsnScore of 0 means no score mission. The test is strict, so a target of 500
			// completes at 501 or more.
			if(Missions.MsnScore != 0 && score > Missions.MsnScore && GameConstants.GetMission1Completed(LevelSelect.LevelNo) == false) {
				GameConstants.SetMission1Completed(LevelSelect.LevelNo, true);
				StartCoroutine("ShowMissionCheers", false);
				Mission1CompletedHere = true;
				if(GameConstants.CurrentLanguage == "Hindi") {
					MissionCompleteText.text = GameConstants.Mission1Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
					MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				else MissionCompleteText.text = GameConstants.Mission1Text + " - ^CFFFF00FF Completed";
				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
				
				HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
			
			//Spawning city collectibles
			if(LevelSelect.CurrentCity == "Africa") {
				if(--GameConstants.AfricaNextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.AfricaNextBonusDistance += Random.Range(150, 250);
				}
			}
			else if(LevelSelect.CurrentCity == "Rio") {
				if(--GameConstants.RioNextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.RioNextBonusDistance += Random.Range(200, 300);
				}
			}
			else if(LevelSelect.CurrentCity == "London") {
				if(--GameConstants.LondonNextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.LondonNextBonusDistance += Random.Range(200, 300);
				}
			}
			else if(LevelSelect.CurrentCity == "Italy") {
				if(--GameConstants.ItalyNextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.ItalyNextBonusDistance += Random.Range(250, 350);
				}
			}
			else if(LevelSelect.CurrentCity == "USA"){
				if(--GameConstants.USANextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.USANextBonusDistance += Random.Range(250, 350);
				}
			}
			else if(LevelSelect.CurrentCity == "India") {
				if(--GameConstants.IndiaNextBonusDistance <= 0) {
					ShouldSpawnCityCollectible = true; GameConstants.IndiaNextBonusDistance += Random.Range(200, 300);
				}
			}
			if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
			&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
				IsInvincibilityActive = true;
				StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
				Invoke("ShowWinScreen", 2f); DeleteObstaclesGO.SetActive(true);
			}
			
			// Requests one collectible spawn per 15 points while the target is unmet: the first
			// once score passes 15, the next after 30. If score outruns the threshold, the
			// threshold catches up by 15 per tick.
			if(score > NextCollectibleScore && GameConstants.GetLevelCollectibles(LevelSelect.LevelNo) < GameConstants.LevelCollectibles[LevelSelect.LevelNo - 1]) {
				ShouldSpawnItem = true; NextCollectibleScore += 15;
			}
		}
		else {
			// Completed levels only watch for the best distance being passed. This happens once
			// per run and not while a win screen is already scheduled.
			if(IsScorePassed) return;
			if(score > GameConstants.GetLevelDistance(LevelSelect.LevelNo) && IsInvoking("ShowWinScreen") == false) {
				if(GameConstants.CurrentLanguage == "English") MissionCompleteText.text = "Surpassed High Score";
				else {
					MissionCompleteText.text = "gkbZ Ldksj ikj gqvkA"; MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
				}
				
				IsScorePassed = true;
				HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
				.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
				
				HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
				.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
			}
		}
	}

	//Powerups are spawned after random time gaps
	private void SpawnPowerup() {
		ShouldSpawnPowerup = true;
		Invoke("SpawnPowerup", Random.Range(20, 30));
	}

	/// <summary>
	/// Started repeating by StartGame on levels other than 1, outside endless mode.
	/// </summary>
	private void SpawnChaturPowerup() {
		ShouldSpawnChatur = true;
	}

	/// <summary>
	/// Central handler for UI buttons and Escape, started as a coroutine with the event name so
	/// that cases can wait. Every call plays the click sound; a name with no case only plays the
	/// sound.
	/// </summary>
	IEnumerator ButtonActions(string evnt) {
		if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot (AudClips[0], .6f);
		switch(evnt) {
			// Moves on from the story popup. Endless mode, completed levels and the tutorial go
			// straight into StartGame, and the tutorial also schedules its first step in 1 s and
			// pulses its text. Otherwise the mission panel is shown, and its button starts the
			// game.
			case "ShowMissions":
				CharDialogs.transform.parent.gameObject.SetActive(false);
				if(LevelSelect.CurrentCity == "All" || GameConstants.GetMissionsCompleted(LevelSelect.LevelNo)) {
					StartCoroutine("ButtonActions", "StartGame");
				}
				else if(GameConstants.IsTutorialOver == false) {
					//Show tutorial
					StartCoroutine("ButtonActions", "StartGame");
					Invoke("ShowTutorial", 1f);
					HOTween.To(CharTutDialogs.transform, 1f,
						new TweenParms().Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false)
						.Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear)
					);
				}
				else {
					MissionsTexts[0].transform.parent.gameObject.SetActive(true);
				}
			break;
			// Same run-score formula as ShowLosePopup. Swaps the bonus popup for the lose popup.
			case "HideBonus":
				int runScore = Mathf.CeilToInt(score + (StarCounts/5) +  (Mission1CompletedHere ? 500 : 0) + (Mission2CompletedHere ? 500 : 0) + (Mission3CompletedHere ? 500 : 0) + PowerupsCollectedHere * 3);
				if(runScore > GameConstants.GetLevelScore(LevelSelect.LevelNo)) GameConstants.SetLevelScore(LevelSelect.LevelNo, runScore);
				PopupLoseTexts[0].text = runScore.ToString("0000"); 
				PopupLoseTexts[1].text = GameConstants.GetLevelScore(LevelSelect.LevelNo).ToString("0000");
				PopupLoseTexts[2].text = StarCounts.ToString("0000");
				BonusTrivia.SetActive(false);
				PopupLose.SetActive(true);
				break;
			// Starts a run: shows the HUD, ramps speed from 0, starts the looping background
			// scrolls, sets animation speeds and enables input. Scoring and spawns are scheduled
			// only after the tutorial, so tutorial runs have no score.
			case "StartGame":
				HudObjects[1].SetActive(true); MissionsTexts[0].transform.parent.gameObject.SetActive(true);
				if(LevelSelect.CurrentCity == "All" || GameConstants.GetMissionsCompleted(LevelSelect.LevelNo)) CollectibleText.transform.parent.gameObject.SetActive(false);
				else CollectibleText.transform.parent.gameObject.SetActive(true);
				coinsText.transform.parent.gameObject.SetActive(true); ScoreText.transform.parent.gameObject.SetActive(true);
				MissionsTexts[0].transform.parent.gameObject.SetActive(false);
				StartCoroutine("IncreaseSpeed");
				// City elements move 45 units left of their start and back (yoyo). The clouds move
				// to x = -50 and then jump back to restart.
				HOTween.To(CityElements.transform, 50f, new TweenParms()
					.Prop("localPosition", new Vector3(-45f, 0, 0), true).Loops(-1, LoopType.Yoyo).Ease(EaseType.Linear));
				HOTween.To(CityClouds[0].transform, 50f, new TweenParms()
					.Prop("localPosition", new Vector3(-50f, 0, 0), false).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
				HOTween.To(CityClouds[1].transform, 50f, new TweenParms()
					.Prop("localPosition", new Vector3(-50f, 0, 0), false).Loops(-1, LoopType.Restart).Ease(EaseType.Linear));
				
				// Animation speeds are set on each start: run at 1.5× and slide at 1.3×.
				PlayerAnim["run"].speed = 1.5f;
				PlayerAnim["slide"].speed = 1.3f;
				PlayerAnim.CrossFade("run");
				CharDialogs.enabled = false;
				IsGameStarted = true; CharDialgPopup.gameObject.SetActive(false);
				ShouldMove = true;
				if(GameConstants.IsTutorialOver) {
					InvokeRepeating("ScoreUpdate", 0.2f, 0.5f);
					Invoke("SpawnPowerup", Random.Range(20, 30));
					// The first trivia pickup comes after 0 to 29 s on levels 2 to 5 and after 35
					// to 59 s on later levels, repeating every 50 to 79 s. The interval is drawn
					// once per StartGame.
					if(LevelSelect.CurrentCity != "All" && LevelSelect.LevelNo != 1) {
						if(LevelSelect.LevelNo <= 5)
							InvokeRepeating("SpawnChaturPowerup", Random.Range(0, 30), Random.Range(50, 80));
						else
							InvokeRepeating("SpawnChaturPowerup", Random.Range(35, 60), Random.Range(50, 80));
					}
				}
				break;
			// Pause acts only while GameSpeed is non-zero, so it does nothing when the player is
			// already stopped; the ramp is stopped first either way. Time.timeScale 0 also halts
			// WaitForSeconds and Invoke timers.
			case "Pause":
				StopCoroutine("IncreaseSpeed");
				if(GameSpeed != 0f) {
					ShouldMove = false; GameSpeed = 0f;
					IsGameStarted = false;
					//setup popup
					if(GameConstants.IsSoundEnabled) AudSrc.volume = .1f;
					if(HOTween.IsTweening("PowerUpActive")) {
						HOTween.Pause("PowerUpActive");
					}
					// During flight the flight pose is kept instead of idle.
					if(IsFlying != true)
						PlayerAnim.CrossFade("idle");
					HudObjects[2].SetActive(true);
					CancelInvoke("ScoreUpdate");
					Time.timeScale = 0;
				}
				break;
			// Restores time and volume and plays the shared powerup tweens forward. After the
			// tutorial, a 1.5 s countdown comes before scoring and the speed ramp; during the
			// tutorial, speed jumps straight to PlayerMaxSpeed.
			case "Resume":
				IsGameStarted = true; HudObjects[2].SetActive(false);
				Time.timeScale = 1;
				if(HOTween.IsTweening("PowerUpActive") == false) {
					HOTween.PlayForward("PowerUpActive");
				}
				if(GameConstants.IsSoundEnabled) AudSrc.volume = 1f;
				if(GameConstants.IsTutorialOver) {
					//show Counter
					CountdownText.transform.parent.gameObject.SetActive(true); 
					for(int i = 3; i > 0; i--) {
						CountdownText.text = i.ToString();
						HOTween.From(CountdownText.transform, .4f, new TweenParms()
						.Prop("localScale", new Vector3(3f, 3f, 3f), false).Ease(EaseType.EaseOutSine));
						yield return new WaitForSeconds(.5f);
					}
					CountdownText.transform.parent.gameObject.SetActive(false);
					InvokeRepeating("ScoreUpdate", 0.2f, 0.5f);
					StartCoroutine("IncreaseSpeed");
				}
				else {
					GameSpeed = PlayerMaxSpeed;
				}
				ShouldMove = true;
				PlayerAnim.CrossFade("run");
				break;
			// Each restart costs 5 energy and reloads the scene; with no energy left, the player
			// goes to level select instead. The interstitial counter is shared with Next and Home,
			// and an ad is shown and the counter reset to 5 whenever a decrement reaches 0.
			case "Restart":
				Time.timeScale = 1;
				if(--GameConstants.InterstitialInterval == 0) {
					GameConstants.InterstitialInterval = 5;
					UDServices.ShowInterstitial();
				}
				UpdateEnergyMeter();
				yield return new WaitForSeconds(.5f);
				// With EnergyLevel 5, a restart leaves 0 energy, and the next restart goes to
				// level select.
				if(GameConstants.EnergyLevel <= 0) SceneManager.LoadScene("Level Select");
				else {
					GameConstants.EnergyLevel -= 5;
					UpdateEnergyMeter();
					Scene scene = SceneManager.GetActiveScene();
					SceneManager.LoadScene(scene.name);
				}
				break;
			case "Next":
				Time.timeScale = 1;
				// After a win on a level divisible by 7, an unrated game shows the rating popup
				// instead of leaving.
				if(WinLoseBtns[2].activeSelf && LevelSelect.LevelNo % 7 == 0 && GameConstants.IsGameRated == false) {
					PopupLose.SetActive(false);
					RateUsPopup.SetActive(true);
				}
				else {
					if(--GameConstants.InterstitialInterval == 0) { 
						GameConstants.InterstitialInterval = 5;
						UDServices.ShowInterstitial();
						SceneManager.LoadScene("Level Select");
					}
					else SceneManager.LoadScene("Level Select");
				}
				break;
			case "Home":
				Time.timeScale = 1;
				// Home counts toward the shared interval and resets it at zero but never shows an
				// ad.
				if(--GameConstants.InterstitialInterval == 0) GameConstants.InterstitialInterval = 5;
				SceneManager.LoadScene("Intro");
			break;
			// Spends the revive price and raises the next one (100, 200, 300, then 300). Then it
			// clears obstacles, counts down 1.5 s, and resumes the run, the powerup bars and
			// scoring.
			case "YesToRevive":
				RevivePopup.SetActive(false);
				PlayerAnim.CrossFade("idle");
				
				GameConstants.TotalCoins -= CoinsForRevive;
				coinsText.text = GameConstants.TotalCoins.ToString("0000");
				CoinsForRevive = CoinsForRevive < 300 ? CoinsForRevive + 100 : 300;
				DeleteObstaclesGO.SetActive(true);
				CountdownText.transform.parent.gameObject.SetActive(true); 
				for(int i = 3; i > 0; i--) {
					CountdownText.text = i.ToString();
					HOTween.From(CountdownText.transform, .4f, new TweenParms()
					.Prop("localScale", new Vector3(3f, 3f, 3f), false).Ease(EaseType.EaseOutSine));
					yield return new WaitForSeconds(.5f);
				}
				CountdownText.transform.parent.gameObject.SetActive(false);
				HOTween.PlayForward("PowerUpActive");
				// Fades the white overlay out again on resume.
				StartCoroutine("FadingScreen", true);
				StartCoroutine("IncreaseSpeed");
				if(IsFlying == false) PlayerAnim.CrossFade("run");
				rb.isKinematic = false;
				ShouldMove = true;
				InvokeRepeating("ScoreUpdate", 0f, 0.5f);
			break;
			case "NoToRevive":
				RevivePopup.SetActive(false); StartCoroutine("ShowLosePopup");
				break;
			case "YesToRate":
				// Saved before the store page opens, so Next skips the rating popup from now on.
				GameConstants.IsGameRated = true;
				Application.OpenURL("market://details?id=com.peltavia.monkiworlddash");
				break;
			case "LaterToRate":
				SceneManager.LoadScene("Level Select");
			break;
		}
	}

	/// <summary>
	/// Ramps GameSpeed from 0 by 0.01 every 0.02 s until it reaches PlayerMaxSpeed. With a cap of
	/// 0.225 this takes 23 steps, at least 0.46 s, and ends at 0.23, one step past the cap. It is
	/// stopped by name on hits and pauses.
	/// </summary>
	IEnumerator IncreaseSpeed() {
		GameSpeed = 0f;
		while(GameSpeed < PlayerMaxSpeed) {
			yield return new WaitForSeconds(.02f);
			GameSpeed += 0.01f;
		}
	}
	
	/// <summary>
	/// Shows tutorial step TutIndex: 0 swipe left, 1 right, 2 up, 3 down, 4 done. TurnLeft,
	/// TurnRight, Jump and Slide advance TutIndex only on the matching swipe and invoke this again
	/// one second later; other swipes are ignored.
	/// </summary>
	private void ShowTutorial() {
		if(GameConstants.CurrentLanguage == "Hindi") {
			CharTutDialogs.font = Hindi; CharTutDialogs.scale = new Vector3(4f, 4f, 4f);
		}
		if(TutIndex == 0) {
			TutorialPopup.SetActive(true);
			TutorialSwipe.gameObject.SetActive(true);
			TutorialSwipe.localPosition = new Vector3(0, -.55f, 2.3f);
			TutorialSwipe.localRotation = Quaternion.Euler(0, 0, -180);
			// The hint arrow repeats a relative move in the swipe direction from its reset
			// position. The move coroutines kill this loop when the step is done.
			HOTween.To(TutorialSwipe, 1f,
			new TweenParms().Prop("localPosition", new Vector3(-.6f, 0, 0), true)
			.Loops(-1, LoopType.Restart).Ease(EaseType.EaseOutSine)
			);
			if(GameConstants.CurrentLanguage == "English") CharTutDialogs.text = "Swipe Left To Turn Left";
			else CharTutDialogs.text = "ckbZ vksj ds fy, Lokbi djsA";
		}
		else if(TutIndex == 1) {
			TutorialPopup.SetActive(true);
			TutorialSwipe.gameObject.SetActive(true);
			TutorialSwipe.localPosition = new Vector3(0, -.55f, 2.3f);
			TutorialSwipe.localRotation = Quaternion.Euler(0, 0, 0);
			HOTween.To(TutorialSwipe, 1f,
			new TweenParms().Prop("localPosition", new Vector3(.6f, 0, 0), true)
			.Loops(-1, LoopType.Restart).Ease(EaseType.EaseOutSine)
			);
			if(GameConstants.CurrentLanguage == "English") CharTutDialogs.text = "Swipe Right To Turn Right";
			else CharTutDialogs.text = "nkbZ vksj ds fy, Lokbi djsA";
		}
		else if(TutIndex == 2) {
			TutorialPopup.SetActive(true);
			TutorialSwipe.gameObject.SetActive(true);
			TutorialSwipe.localPosition = new Vector3(0, -.95f, 2.3f);
			TutorialSwipe.localRotation = Quaternion.Euler(0, 0, 90);
			HOTween.To(TutorialSwipe, 1f,
			new TweenParms().Prop("localPosition", new Vector3(0, .5f, 0), true)
			.Loops(-1, LoopType.Restart).Ease(EaseType.EaseOutSine)
			);
			if(GameConstants.CurrentLanguage == "English") CharTutDialogs.text = "Swipe Up To Jump";
			else CharTutDialogs.text = "tEi ds fy, Åij Lokbi djsA";
		}
		else if(TutIndex == 3) {
			TutorialPopup.SetActive(true);
			TutorialSwipe.gameObject.SetActive(true);
			TutorialSwipe.localPosition = new Vector3(0, -.36f, 2.3f);
			TutorialSwipe.localRotation = Quaternion.Euler(0, 0, 270);
			HOTween.To(TutorialSwipe, 1f,
			new TweenParms().Prop("localPosition", new Vector3(0, -.5f, 0), true)
			.Loops(-1, LoopType.Restart).Ease(EaseType.EaseOutSine)
			);
			if(GameConstants.CurrentLanguage == "English") CharTutDialogs.text = "Swipe Down To Slide";
			else CharTutDialogs.text = "LykbM ds fy, Ukhps Lokbi djsA";
		}
		else if(TutIndex == 4) {
			TutorialPopup.SetActive(true);
			TutorialSwipe.gameObject.SetActive(false);
			if(GameConstants.CurrentLanguage == "English") CharTutDialogs.text = "Tutorial Complete";
			else CharTutDialogs.text = "V;wVksfj;y iqjk gqvk";
			// The final step closes the tutorial after 2 s.
			Invoke("HideTutorialPopup", 2f);
		}
	}

	/// <summary>
	/// Closes the tutorial. The first call marks it over, builds the mission texts and reopens the
	/// story popup with the player idle, so ShowMissions and StartGame run again, now with scoring
	/// and spawns. Later calls only hide the popup.
	/// </summary>
	private void HideTutorialPopup() {
		TutorialPopup.SetActive(false); TutorialSwipe.gameObject.SetActive(false);
		HOTween.Kill(CharTutDialogs.transform);
		if(GameConstants.IsTutorialOver) return;
		GameConstants.IsTutorialOver = true;
		Missions.SetAcheivements();
		// The mission copies appear only while the level still has missions to do; the third one
		// appears from level 13.
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false) {
			MissionsTexts[3].gameObject.SetActive(true); MissionsTexts[4].gameObject.SetActive(true);
			MissionsTexts[9].gameObject.SetActive(true);
		}
		if(LevelSelect.LevelNo >= 13) MissionsTexts[5].gameObject.SetActive(true);
		if(GameConstants.CurrentLanguage == "English") {
			string str = "Collect " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
			GameConstants.Mission2Text = str;
			MissionsTexts[0].text = str;
			MissionsTexts[1].text = GameConstants.Mission1Text;
			MissionsTexts[2].text = GameConstants.Mission3Text;

			MissionsTexts[3].text = MissionsTexts[0].text;
			MissionsTexts[4].text = MissionsTexts[1].text;
			MissionsTexts[5].text = MissionsTexts[2].text;
		}
		else {
			string str = "dysDV djs " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
			GameConstants.Mission2Text = str;
			MissionsTexts[0].text = str; MissionsTexts[0].font = Hindi; MissionsTexts[0].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[1].text = GameConstants.Mission1Text; MissionsTexts[1].font = Hindi; MissionsTexts[1].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[2].text = GameConstants.Mission3Text; MissionsTexts[2].font = Hindi; MissionsTexts[2].scale = new Vector3(4f, 4f, 4f);
			
			MissionsTexts[3].text = MissionsTexts[0].text; MissionsTexts[3].font = Hindi; MissionsTexts[3].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[4].text = MissionsTexts[1].text; MissionsTexts[4].font = Hindi; MissionsTexts[4].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[5].text = MissionsTexts[2].text; MissionsTexts[5].font = Hindi; MissionsTexts[5].scale = new Vector3(4f, 4f, 4f);
		}
		CharDialogs.scale = new Vector3(2f, 2f, 2f);
		CharDialgPopup.SetActive(true);
		Invoke("EnableStartButton", 1f);
		GameSpeed = 0;
		PlayerAnim.CrossFade("idle");
		// Same two-mission rule as in Start.
		if(LevelSelect.LevelNo < 13) 
		{
			MissionsTexts[0].transform.localPosition = new Vector3(0f, .375f, -.17f);
			MissionsTexts[1].transform.localPosition = new Vector3(0, -.4f, -.17f);
			MissionsTexts[2].gameObject.SetActive(false);
			GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
		}
		if(GameConstants.CurrentLanguage == "English") {
			string str = "Collect " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
			GameConstants.Mission2Text = str;
			MissionsTexts[0].text = str;
			MissionsTexts[1].text = GameConstants.Mission1Text;
			MissionsTexts[2].text = GameConstants.Mission3Text;
		}
		else {
			string str = "dysDV djs " + GameConstants.LevelCollectibles[LevelSelect.LevelNo-1] + " " + LocalizedItemName();
			GameConstants.Mission2Text = str;
			MissionsTexts[0].text = str;
			MissionsTexts[1].text = GameConstants.Mission1Text; MissionsTexts[1].font = Hindi; MissionsTexts[1].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[2].text = GameConstants.Mission3Text; MissionsTexts[2].font = Hindi; MissionsTexts[2].scale = new Vector3(4f, 4f, 4f);
			MissionsTexts[0].font = Hindi; MissionsTexts[0].scale = new Vector3(4f, 4f, 4f);
		}
		
		if(GameConstants.CurrentLanguage == "Hindi") {
			CharDialogs.font = Hindi; CharDialogs.scale = new Vector3(4f, 4f, 4f);
		}
		// Same dialog-or-missions choice as in Start.
		CharDialogs.text = string.Empty;
		CharDialogs.text = ShowDialogs(LevelSelect.LevelNo);
		if(CharDialogs.text != string.Empty) {
			CharDialogs.transform.parent.gameObject.SetActive(true);
			MissionsTexts[0].transform.parent.gameObject.SetActive(false);
		}
		else {
			CharDialogs.transform.parent.gameObject.SetActive(false);
			MissionsTexts[0].transform.parent.gameObject.SetActive(true);
		}
	}

	/// <summary>
	/// Maps level numbers 1 to 50 to the collectible name in the current language, with no
	/// overlapping ranges and no gaps in that span. Level 46 gives "Batteries". Null is returned
	/// only outside 1 to 50, and string concatenation then treats it as empty text.
	/// </summary>
	private string LocalizedItemName() {
		if(LevelSelect.LevelNo >= 45 && LevelSelect.LevelNo <= 49) {
			if(GameConstants.CurrentLanguage == "English") return "Batteries";
			else return "cSVjhl";
		}
		else if(LevelSelect.LevelNo == 29) {
			if(GameConstants.CurrentLanguage == "English") return "Big Cheese Pack";
			else return "fcx pht iSd";
		}
		else if(LevelSelect.LevelNo == 38) {
			if(GameConstants.CurrentLanguage == "English") return "Big Chocolate";
			else return "fcx pkWdysV";
		}
		else if(LevelSelect.LevelNo == 33) {
			if(GameConstants.CurrentLanguage == "English") return "Big Fireworks Bucket";
			else return "fcx QkboZDlZ cfdV";
		}
		else if(LevelSelect.LevelNo == 9) {
			if(GameConstants.CurrentLanguage == "English") return "Big Fuel Gallon";
			else return "fcx ¶;qy xSyu";
		}			
		else if(LevelSelect.LevelNo == 44) {
			if(GameConstants.CurrentLanguage == "English") return "Camel";
			else return "dSey¼ÅWaV½";
		}
		else if(LevelSelect.LevelNo == 50) {
			if(GameConstants.CurrentLanguage == "English") return "Camera";
			else return "dSejk";
		}
		else if(LevelSelect.LevelNo == 27 || LevelSelect.LevelNo == 28) {
			if(GameConstants.CurrentLanguage == "English") return "Cheeses";
			else return "phtsl";
		}
		else if(LevelSelect.LevelNo >= 34 && LevelSelect.LevelNo <= 37) {
			if(GameConstants.CurrentLanguage == "English") return "Chocolates";
			else return "pkWdysV~l";
		}
		else if(LevelSelect.LevelNo >= 17 && LevelSelect.LevelNo <= 19) {
			if(GameConstants.CurrentLanguage == "English") return "Big Coins";
			else return "cMs flDds";
		}
		else if(LevelSelect.LevelNo == 23 || LevelSelect.LevelNo == 26) {
			if(GameConstants.CurrentLanguage == "English") return "Doughs";
			else return "Mks";
		}
		else if(LevelSelect.LevelNo >= 2 && LevelSelect.LevelNo <= 4) {
			if(GameConstants.CurrentLanguage == "English") return "Eggs";
			else return ",Xt";
		}
		else if(LevelSelect.LevelNo == 1) {
			if(GameConstants.CurrentLanguage == "English") return "Egg";
			else return ",Xk";
		}
		else if(LevelSelect.LevelNo == 5) {
			if(GameConstants.CurrentLanguage == "English") return "Fawn";
			else return "Qkmu ¼fgju dk cPpk½";
		}
		else if(LevelSelect.LevelNo >= 39 && LevelSelect.LevelNo <= 43) {
			if(GameConstants.CurrentLanguage == "English") return "Foods";
			else return "QwM~l";
		}
		else if(LevelSelect.LevelNo >= 6 && LevelSelect.LevelNo <= 8) {
			if(GameConstants.CurrentLanguage == "English") return "Fuels";
			else return "¶;qy¼baZ/ku½";
		}
		else if(LevelSelect.LevelNo >= 10 && LevelSelect.LevelNo <= 11) {
			if(GameConstants.CurrentLanguage == "English") return "Fuels";
			else return "¶;qy¼baZ/ku½";
		}
		else if(LevelSelect.LevelNo >= 13 && LevelSelect.LevelNo <= 15) {
			if(GameConstants.CurrentLanguage == "English") return "Map Parts";
			else return "eSi ikVZl";
		}
		else if(LevelSelect.LevelNo == 12) {
			if(GameConstants.CurrentLanguage == "English") return "Olympic Torch";
			else return "vksyfEid VkWp";
		}
		else if(LevelSelect.LevelNo == 16) {
			if(GameConstants.CurrentLanguage == "English") return "Pass to Big Ben";
			else return "ikl Vw fcx csu";
		}
		else if(LevelSelect.LevelNo == 24) {
			if(GameConstants.CurrentLanguage == "English") return "Pizza Bread";
			else return "fiTtkczsM";
		}
		else if(LevelSelect.LevelNo >= 30 && LevelSelect.LevelNo <= 32) {
			if(GameConstants.CurrentLanguage == "English") return "Sparks";
			else return "LikdZl";
		}
		else if(LevelSelect.LevelNo == 20) {
			if(GameConstants.CurrentLanguage == "English") return "Ticket to London Eye";
			else return "yanu vkbZ dk fVdV";
		}
		else if(LevelSelect.LevelNo == 21 || LevelSelect.LevelNo == 22 || LevelSelect.LevelNo == 25) {
			if(GameConstants.CurrentLanguage == "English") return "Tomatoes";
			else return "VksekVksl";
		}		
		return null;
	}
	
	#region MoveMethods
	/// <summary>
	/// Left lane change, ignored while another turn or a flight transition runs; during the
	/// tutorial only step 0 accepts it and advances. The transform moves 1 unit left over 0.4 s in
	/// physics time and saves LastPosition at the end, while the model leans 35 degrees and
	/// straightens. IsMoving stays set for the same 0.4 s.
	/// </summary>
	IEnumerator TurnLeft() {
		if(IsMoving == false && IsInFlight == false) {
			if(GameConstants.IsTutorialOver == false && TutIndex != 0) yield break;
			IsMoving = true;
			if(GameConstants.IsTutorialOver == false && TutIndex == 0) {
				TutorialPopup.SetActive(false);
				HOTween.Kill(TutorialSwipe);
				TutIndex = 1;
				Invoke("ShowTutorial", 1f);
			}
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot (AudClips[6], .6f);

			HOTween.To(transform, 0.4f,
			new TweenParms().Prop("localPosition", new Vector3(-1, 0, 0), true).Ease(EaseType.EaseOutQuint)
				.OnComplete( ()=>{ LastPosition = transform.position; }).UpdateType(UpdateType.FixedUpdate));
			HOTween.To(CurrentChar, .15f, new TweenParms().Prop("localRotation",
				Quaternion.Euler(0f, -35f, 0f), false).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.FixedUpdate));
			HOTween.To(CurrentChar, .15f, new TweenParms().Prop("localRotation",
				Quaternion.Euler(0f, 0f, 0f), false).Ease(EaseType.EaseOutSine).Delay(.15f).UpdateType(UpdateType.FixedUpdate));
			yield return new WaitForSeconds(0.4f);
			IsMoving = false;
		}
	}
	
	/// <summary>
	/// Mirror of TurnLeft: accepted as tutorial step 1, it moves 1 unit right and leans the other
	/// way.
	/// </summary>
	IEnumerator TurnRight() {         
		if(IsMoving == false && IsInFlight == false) {
			if(GameConstants.IsTutorialOver == false && TutIndex != 1) yield break;
			IsMoving = true;
			if(GameConstants.IsTutorialOver == false && TutIndex == 1) {
				TutorialPopup.SetActive(false);
				HOTween.Kill(TutorialSwipe);
				TutIndex = 2;
				Invoke("ShowTutorial", 1f);
			}
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot (AudClips[6], .5f);
			
			HOTween.To(transform, 0.4f,
			new TweenParms().Prop("localPosition", new Vector3(1, 0, 0), true).Ease(EaseType.EaseOutQuint)
				.OnComplete( ()=>{ LastPosition = transform.position; }).UpdateType(UpdateType.FixedUpdate));
			HOTween.To(CurrentChar, .15f, new TweenParms().Prop("localRotation",
				Quaternion.Euler(0f, 35f, 0f), false).Ease(EaseType.EaseOutSine).UpdateType(UpdateType.FixedUpdate));
			HOTween.To(CurrentChar, .15f, new TweenParms().Prop("localRotation",
				Quaternion.Euler(0f, 0f, 0f), false).Ease(EaseType.EaseOutSine).Delay(.15f).UpdateType(UpdateType.FixedUpdate));
			yield return new WaitForSeconds(0.4f);
			IsMoving = false;
		}
	}
	
	/// <summary>
	/// Starts only when the player is not sliding, jumping or flying and no collider tween is
	/// running, which also waits for the previous jump's return leg. During the tutorial only step
	/// 2 accepts it.
	/// </summary>
	IEnumerator Jump() {
		if(IsSliding == false && IsJumping == false
		&& IsFlying == false && HOTween.IsTweening(PlayerCollider) == false) {
			if(IsInFlight == true) yield break;
			if(GameConstants.IsTutorialOver == false && TutIndex != 2) yield break;
			if(GameConstants.IsTutorialOver == false && TutIndex == 2) {
				TutorialPopup.SetActive(false);
				HOTween.Kill(TutorialSwipe);
				TutIndex = 3;
				Invoke("ShowTutorial", 1f);
			}
			IsJumping = true;
			// Lifetime jump counter. The achievement calls fire only for counts 1000 to 1002 and
			// 2500 to 2502.
			GameConstants.TotalJumpsCounts++;
			if(GameConstants.TotalJumpsCounts >= 1000 && GameConstants.TotalJumpsCounts <= 1002) UDServices.UnlockAchievement("ach_jumper");
			if(GameConstants.TotalJumpsCounts >= 2500 && GameConstants.TotalJumpsCounts <= 2502) UDServices.UnlockAchievement("ach_super_jumper");
			if(IsJumpActive) {
				if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[7], 1f);
				// The high jump raises the collider centre to y = 2.5, up and back down, with each
				// leg lasting a third of the highjump clip.
				HOTween.To(PlayerCollider, PlayerAnim["highjump"].length/3, new TweenParms().Prop("center", new Vector3(0, 2.5f, 0), false).Ease(EaseType.Linear)
					.OnStart(()=> {
						PlayerShadow.color = new Color32(255, 255, 255, 50);
						PlayerAnim.CrossFade("highjump");
					}).OnComplete(()=> {
						PlayerShadow.color = new Color32(255, 255, 255, 175);
						if(GameSpeed != 0 && IsInFlight == false) {
							PlayerAnim.CrossFade("run");
						}
					}).Loops(2, LoopType.Yoyo));
			}
			else {
				if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[6]);
				// A normal jump raises the collider centre to y = 1.3. CurrentCharJumpTime is
				// used as the time per leg, so a full jump takes 1.0 s for Mo and 1.3 s otherwise.
				HOTween.To(PlayerCollider, CurrentCharJumpTime, new TweenParms().Prop("center", new Vector3(0, 1.3f, 0), false).Ease(EaseType.EaseOutExpo)
					.OnStart(()=> {
						PlayerShadow.color = new Color32(255, 255, 255, 50);
						PlayerAnim.CrossFade("jump");
					}).OnComplete(()=> {
						PlayerShadow.color = new Color32(255, 255, 255, 175);
						if(GameSpeed != 0 && IsInFlight == false) {
							PlayerAnim.CrossFade("run");
						}
					}).Loops(2, LoopType.Yoyo));
			}
			// IsJumping clears after one leg, but a new jump is still refused until the collider
			// tween's return leg ends.
			yield return new WaitForSeconds(CurrentCharJumpTime);
			IsJumping = false;
		}
	}
	
	/// <summary>
	/// Shrinks the collider to 0.21 high at centre y = 0.1 for 0.85 s, then restores a full-height
	/// box, counts the slide and resumes running if still moving. Same entry rules as Jump; it is
	/// tutorial step 3.
	/// </summary>
	IEnumerator Slide() {
		if(IsSliding == false
		&& IsJumping == false && IsFlying == false && HOTween.IsTweening(PlayerCollider) == false) {
			if(IsInFlight == true) yield break;
			if(GameConstants.IsTutorialOver == false && TutIndex != 3) yield break;
			if(GameConstants.IsTutorialOver == false && TutIndex == 3) {
				TutorialPopup.SetActive(false);
				HOTween.Kill(TutorialSwipe);
				TutIndex = 4;
				Invoke("ShowTutorial", 1f);
			}
			if(GameConstants.IsSoundEnabled) AudSrc.PlayOneShot(AudClips[6]);
			IsSliding = true;
			PlayerAnim.CrossFade("slide");
			PlayerCollider.center = new Vector3(0f, 0.1f, 0f);
			PlayerCollider.size = new Vector3(0.4f, 0.21f, 0.2f);
			yield return new WaitForSeconds(.85f);
				PlayerCollider.center = new Vector3(0f, 0.5f, 0f);
				PlayerCollider.size = new Vector3(0.4f, 1f, 0.2f);
				GameConstants.TotalSlidesCounts++;
				if(GameConstants.TotalSlidesCounts >= 1000 && GameConstants.TotalSlidesCounts <= 1002) UDServices.UnlockAchievement("ach_slider");
				if(GameConstants.TotalSlidesCounts >= 2500 && GameConstants.TotalSlidesCounts <= 2502) UDServices.UnlockAchievement("ach_super_slider");
				if(GameSpeed != 0 && IsInFlight == false) {
					PlayerAnim.CrossFade("run");
				}
			IsSliding = false;
		}
	}
	#endregion
	
	/// <summary>
	/// Runs when the magnet timer ends. Mission 3's powerup form is checked here, so a target
	/// reached by picking up a magnet completes when that magnet expires.
	/// </summary>
	private void DeactivateMagnet() {
		IsMagnetActive = false;
		PowerupBars[0].gameObject.SetActive(false);
		if(Missions.MsnPowerups != 0 && PowerupsCollectedHere >= Missions.MsnPowerups && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
			GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
			StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
			if(GameConstants.CurrentLanguage == "Hindi") {
				MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
				MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
			}
			else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";

			HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
			.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
			.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
		}
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
		&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
			IsInvincibilityActive = true;
			StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
			DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
		}
	}
	
	/// <summary>
	/// Jump boost expiry, with the same mission checks as DeactivateMagnet.
	/// </summary>
	private void DeactivateJump() {
		IsJumpActive = false;
		PowerupBars[1].gameObject.SetActive(false);
		if(Missions.MsnPowerups != 0 && PowerupsCollectedHere >= Missions.MsnPowerups && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
			GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
			StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
			if(GameConstants.CurrentLanguage == "Hindi") {
				MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
				MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
			}
			else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";

			HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
			.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
			.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
		}
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
		&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
			IsInvincibilityActive = true;
			StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
			DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
		}
	}
	
	/// <summary>
	/// Multiplier expiry: score returns to 1 per tick, and the pulsing indicator is stopped and
	/// hidden before the mission checks.
	/// </summary>
	private void DeactivateMultiplier() {
		ScoreMultiplier = 1;
		IsMultiplierActive = false;
		PowerupBars[2].gameObject.SetActive(false);
		HOTween.Kill(HudObjects[7].transform);
		HudObjects[7].gameObject.SetActive(false);

		if(Missions.MsnPowerups != 0 && PowerupsCollectedHere >= Missions.MsnPowerups && GameConstants.GetMission3Completed(LevelSelect.LevelNo) == false) {
			GameConstants.SetMission3Completed(LevelSelect.LevelNo, true);
			StartCoroutine("ShowMissionCheers", false); Mission3CompletedHere = true;
			if(GameConstants.CurrentLanguage == "Hindi") {
				MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
				MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
			}
			else MissionCompleteText.text = GameConstants.Mission3Text + " - ^CFFFF00FF Completed";

			HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
			.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
			.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
		}
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
		&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
			IsInvincibilityActive = true;
			StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
			DeleteObstaclesGO.SetActive(true); Invoke("ShowWinScreen", 2f);
		}
	}
	
	/// <summary>
	/// Hides bar 3, clears invincibility and marks mission 2 complete if it is not yet, then runs
	/// the all-missions test.
	/// </summary>
	private void DeactivateInvisibility() {
		PowerupBars[3].gameObject.SetActive(false);
		IsInvincibilityActive = false;
		if(GameConstants.GetMission2Completed(LevelSelect.LevelNo) == false) {
			GameConstants.SetMission2Completed(LevelSelect.LevelNo, true);
			StartCoroutine("ShowMissionCheers", false);
			if(GameConstants.CurrentLanguage == "Hindi") {
				MissionCompleteText.text = GameConstants.Mission2Text + " - ^CFFFF00FF fe’ku iwjk gqvk";
				MissionCompleteText.font = Hindi; MissionCompleteText.scale = new Vector3(4f, 4f, 4f);
			}
			else MissionCompleteText.text = GameConstants.Mission2Text + " - ^CFFFF00FF Completed";
			HOTween.To(MissionCompleteText.transform.parent, .2f, new TweenParms()
			.Prop("localPosition", new Vector3(0, -.95f, -1), false).Ease(EaseType.Linear));
			
			HOTween.To(MissionCompleteText.transform.parent, .1f, new TweenParms()
			.Prop("localPosition", new Vector3(0, .4f, -1), false).Ease(EaseType.Linear).Delay(2));
		}
		if(GameConstants.GetMissionsCompleted(LevelSelect.LevelNo) == false && GameConstants.GetMission1Completed(LevelSelect.LevelNo)
		&& GameConstants.GetMission2Completed(LevelSelect.LevelNo) && GameConstants.GetMission3Completed(LevelSelect.LevelNo)) {
			IsInvincibilityActive = true;
			StartCoroutine("ShowMissionCheers", true); GameConstants.SetMissionsCompleted(LevelSelect.LevelNo, true);
			Invoke("ShowWinScreen", 2f); DeleteObstaclesGO.SetActive(true);
		}
	}

	/// <summary>
	/// A win call adds the level-complete image in the current language, shaken for 2 s. The cheer
	/// sprite, one of three picked by Random.Range(1, 4), slides in from the left, pulses, slides
	/// out right after 1 s and is hidden after 2 s unless it is the win cheer. A call while a cheer
	/// is showing starts no new animation and, if not a win, hides the current one at once.
	/// </summary>
	IEnumerator ShowMissionCheers(bool isWin) {
		if(isWin) {
			LevelCompleteImage.gameObject.SetActive(true);
			LevelCompleteImage.SetSprite("LC_"+GameConstants.CurrentLanguage);
			HOTween.Shake (LevelCompleteImage.transform, 2f, new TweenParms()
			.Prop("localScale", new Vector3(1.1f, 1.1f, 1.1f), false).Ease(EaseType.Linear), .1f, 0.12f);
		}
		if(CheersImages.gameObject.activeSelf == false) {
			CheersImages.transform.localPosition = new Vector3(0, .5f, 0);
			CheersImages.gameObject.SetActive(true);
			CheersImages.SetSprite("Cheers_"+GameConstants.CurrentLanguage+"_"+Random.Range(1,4).ToString());
			HOTween.To(CheersImages.transform, 1, new TweenParms()
			.Prop("localScale", new Vector3(1.2f, 1.2f, 1.2f), false).Loops(2, LoopType.Yoyo).Ease(EaseType.Linear));
			HOTween.From(CheersImages.transform, .5f, new TweenParms()
			.Prop("localPosition", new Vector3(-3, .5f, .3f), false).Ease(EaseType.EaseOutBack));
			
			HOTween.To(CheersImages.transform, .5f, new TweenParms()
			.Prop("localPosition", new Vector3(3, .5f, .3f), false).Delay(1).Ease(EaseType.EaseInBack));
			yield return new WaitForSeconds(2f);
		}
		if(isWin == false) {
			CheersImages.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Story text for levels 1, 5, 6, 9, 12, 13, 17, 20, 21, 25, 30, 34, 39, 45 and 50 in the
	/// current language. Any other level returns an empty string, which callers take as "show the
	/// mission panel instead".
	/// </summary>
	public string ShowDialogs(int LevelNo) {
		switch(LevelNo) {
			case 1:
				if(GameConstants.CurrentLanguage == "English") return "Wow it's so exciting to be in South Africa! \n Let’s go on a Safari. Where is the Fawn? It's missing, the birds can help find him if I collect eggs for the birds. ";
				else return "okg ! ;g cgqr mRlqdrk dh ckr gS fd eSa nf{k.k vQzhdk esa gWawA vkvks lQkjh esa pysA fgju dk cPpk dgkWa ij gS \\ og fn[k ugha jgk gSA i{kh gekjh enn dj ldrs gS <Waw<us esa] eq>s vaMs tek djds if{k;ksa rd igqWapkuk gksxk] rHkh i{kh mM+ dj fgju ds cPps dks <q<saxsA";
			case 5:
				if(GameConstants.CurrentLanguage == "English") return "The Birds have found the Fawn, let's go and bring it back.";
				else return "if{k;ksa us fgju ds cPps dks <aq< fy;k gSA vkvks pys mUgsa okil ysdj vk,WaA"; 
			case 6:
				if(GameConstants.CurrentLanguage == "English") return "Wohoo, we're in Rio. Today the Olympic torch will be lit. But there is no fuel! We need to collect fuel for the torch and start the Olympics.";
				else return "okg! ge fj;ks esa gSA vkt vksyfEid dh VkWpZ dks tykuk pkfg,A ysfdu ;gkWa ij baZ/ku ugh gSA ges baZ/ku tek djuk gksxk VkWpZ tykus ds fy, vkSj vksyfEid ‘kq: djus ds fy,A";
			case 9:
				if(GameConstants.CurrentLanguage == "English") return "We need just a little bit more fuel. Go bring it";
				else return "gess FkksMs vkSj bZa/ku dh t:jr gSA tkvks mls ysdj vkvksA";
			case 12:
				if(GameConstants.CurrentLanguage == "English") return "We have enough fuel now, go find the torch!";
				else return "vc gekjs ikl dkQh bZa/ku gSA tkvks VkWpZ <qa<dj ykvksA";
			case 13:
				if(GameConstants.CurrentLanguage == "English") return "London is beautiful! Let's find the missing parts of the map to reach Big Ben.";
				else return "yanu cgqr [kqclwjr gSA fcu csu igqWapus ds fy, vkvks ekufp= ds ?kqes gq, fgLlks dks <wa<sA";
			case 17:
				if(GameConstants.CurrentLanguage == "English") return "Big Ben was awesome, next we will go to London Eye. But we need tickets, let's collect enough coins for tickets.";
				else return "fcx csu eLr gSA vc ges yanu vkbZ dh vksj pyuk pkfg,A ysfdu ges fVdV pkfg,] vkvks fVdV ds fy, cgqr lkjs flDds tek djsA";
			case 20:
				if(GameConstants.CurrentLanguage == "English") return "We have enough coins, collect the Ticket to London Eye";
				else return "gekjs ikl cgqr flDds gS] yanu vkbZ dk fVdV dysDV djsA";
			case 21:
				if(GameConstants.CurrentLanguage == "English") return "Italy is as amazing as expected! We ordered a Pizza Margherita at the restaurant, but the owner said they ran out of ingredients. Shall we help the owner go buy the ingredients?";
				else return "bVyh ,d vn~Hkwr ns’k gSA geus jsLVksjasV esa fiTtk ekxsZfjVk eWaxok;k gS ysfdu jsLVksjsaV ds ekfyd us dgk muds ikl lkexzh ugha gSA D;k ge ekfyd dh enn djs lkexzh [kjhnus ds fy, \\";
			case 25:
				if(GameConstants.CurrentLanguage == "English") return "A few more ingredients and we can enjoy the Pizza Margherita";
				else return "FkksMh vkSj lkexzh pkfg, fQj ge fiTtk ekxsZfjVk dk vkuan ys ldrs gSA";
			case 30:
				if(GameConstants.CurrentLanguage == "English") return "Yaay! we are in Disneyland in the USA! The fireworks are about to start. But the truck bringing the fireworks is stuck in traffic, we don’t want to wait. Let's go bring the sparks quickly.";
				else return "okg! vc ge la;qDr jkT; vesfjdk esa gSA fMTuhySaM esa vkfr’kckft;kaW ‘kq: gksusokyh gSA ysfdu tks Vªd iVk[ks ysdj vk jgk Fkk og VªSfQd esa Ql x;k gSA ";
			case 34:
				if(GameConstants.CurrentLanguage == "English") return "Disneyland was supercool. Universal studios is our next stop. But a bad guy has stolen all the chocolates that were going to be distributed. We will go get the chocolates back.";
				else return "fMTuhySaM lqijdwy gSA ;wfuolZy LVqfM;ksa gekjk LVs’ku gSA ysfdu ,d pksj us gekjs pkWdysV pqjk fy, gS tks ge ckVus okys FksA ge fQj ls tkdj pkWdysV okil ysdj vk,WaxsA";
			case 39:
				if(GameConstants.CurrentLanguage == "English") return "We are back home in our very own Incredible India! We want to ride the Camel in Rajasthan, but he is so hungry. Let’s bring him some food before the ride";
				else return "ge vc vius ?kj vrqY; Hkkjr esa okil vk x, gSA ge jktLFkku esa ÅaV dh lokjh djuk pkgrs gS ysfdu og cgqr Hkq[kk gSA vkvks lokjh ls igys mlds fy, dqN [kkuk ysdj vk,WaA";
			case 45:
				if(GameConstants.CurrentLanguage == "English") return "The Final Stop, Mumbai! And we are on the way to Gateway of India. Recharge your camera batteries to take amazing pictures";
				else return "vafre LVs’ku eqacbZ gSA vc ge xsV os vkWQ bafM;k igaqWpus okys gSA vPNh rLohjsa ysus ds fy, vius dSejs dh cSVjh fjtkpZ djysA";
			case 50:
				if(GameConstants.CurrentLanguage == "English") return "This is our last stop and you need photographs to remember the good times! Collect the camera to take pictures.";
				else return ";g gekjk vafre LVs’ku gS vkSj ges dqN ;knxkj iy pkfg,] I;kj ls j[kus ds fy,A QksVks ds fy, dSejk dysDV djsA";
		}
		return string.Empty;
	}
	
	/// <summary>
	/// true fades the overlay from alpha 1 toward 0 by 0.02 every 0.01 s, about 50 steps and at
	/// least 0.5 s; false fades it in by 0.1 per step. Only the alpha changes, and the overlay
	/// object stays active afterwards.
	/// </summary>
	private IEnumerator FadingScreen(bool ShouldFade) {
		FadeBG.gameObject.SetActive(true);
		if(ShouldFade) {
			for(float i = 1; i>0; i -= .02f){FadeBG.color = new Color(1, 1, 1, i); yield return new WaitForSeconds(.01f);}
		}
		else { 
			for(float i = 0; i<1; i += 0.1f){FadeBG.color = new Color(1, 1, 1, i); yield return new WaitForSeconds(.01f);}
		}
	}
	#endregion
}
