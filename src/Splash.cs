/*
 * Runs the splash screen. It initialises HOTween, writes default GameConstants values on a first
 * run, counts the launch and initialises the cloud message service. After five seconds it logs an
 * analytics event and fades FadeBG in before loading the Intro scene.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine.SceneManagement;
using SA.Common.Pattern;

public class Splash : MonoBehaviour {

	public tk2dSlicedSprite FadeBG;

	void Start ()
	{
		HOTween.Init();
		// A missing PLAY_COUNTER key is treated as a first run, and only then are energy, power
		// levels, bonus distances, the level 1 unlock and the other settings reset.
		if (!PlayerPrefs.HasKey("PLAY_COUNTER"))
		{
			GameConstants.EnergyLevel = 100;
			GameConstants.MagnetPowerLevel = 0;
			GameConstants.JumpPowerLevel = 0;
			GameConstants.MultiplierLevel = 0;
			GameConstants.IsSoundEnabled = true;
			GameConstants.CurrentCharacter = "Ki";
			GameConstants.IsTutorialOver = false;

			GameConstants.AfricaNextBonusDistance = 100;
			GameConstants.RioNextBonusDistance = 100;
			GameConstants.LondonNextBonusDistance = 100;
			GameConstants.ItalyNextBonusDistance = 100;
			GameConstants.USANextBonusDistance = 100;
			GameConstants.IndiaNextBonusDistance = 100;

			GameConstants.SetLevelUnlocked(1, true);
			GameConstants.CurrentLanguage = string.Empty;
			GameConstants.InterstitialInterval = 5;
			GameConstants.HighScore = 0;

		}
		
		GameConstants.PlayCounter++;

		GoogleCloudMessageService.Instance.Init ();

		Invoke ("GoToIntro", 5);
	}

	void GoToIntro ()
	{
		UDServices.TrackGAEvent ("Game", "Started game for", GameConstants.PlayCounter.ToString ());
		StartCoroutine ("FadingScreen", false);
	}

	IEnumerator FadingScreen(bool ShouldFade)
	{
		FadeBG.gameObject.SetActive(true);
		if(ShouldFade)
		{
			for (float i = 1; i >= 0; i -= 0.01f)
			{
				FadeBG.color = new Color(1, 1, 1, i);
			    yield return new WaitForSeconds(0.01f);
			}
		} else
		{
			// Raises alpha from 0 towards 1 in steps of 0.1 about 0.01 s apart, then loads Intro.
			// The ShouldFade branch instead lowers alpha and loads nothing.
			for (float i = 0f; i <= 1; i+= 0.1f)
			{
				FadeBG.color = new Color(1, 1, 1, i);
				yield return new WaitForSeconds(0.01f);
			}
			yield return new WaitForSeconds(0.05f);
			SceneManager.LoadScene("Intro");
		}
	}
}
