using UnityEngine;

public class Missions : MonoBehaviour {

	public static int MsnCoins, MsnScore, MsnJumps, MsnSlides, MsnPowerups;

	// Mission 1 asks for coins on odd levels and for score on even ones. From level 13 on, mission 3 asks
	// for slides, power-ups and jumps in turn. A target of 0 means the level has no such mission.
	public static void SetAcheivements () {
		int level = LevelSelect.LevelNo;
		bool english = GameConstants.CurrentLanguage == "English";
		MsnCoins = MsnScore = MsnJumps = MsnSlides = MsnPowerups = 0;
		if (level % 2 == 1) {
			MsnCoins = 10 + level * 2;
			GameConstants.Mission1Text = english ? "Collect more than " + MsnCoins + " coins" : "dysDV djs " + MsnCoins + " flDds";
		}
		else {
			MsnScore = 20 + level * 5;
			GameConstants.Mission1Text = english ? "Score more than " + MsnScore : MsnScore + " Ldksj";
		}
		GameConstants.Mission3Text = string.Empty;
		if (level < 13) return;
		if (level % 3 == 1) {
			MsnSlides = 3 + level / 5;
			GameConstants.Mission3Text = english ? "Slide " + MsnSlides + " times" : MsnSlides + " LykbM";
		}
		else if (level % 3 == 2) {
			MsnPowerups = 1 + level / 15;
			GameConstants.Mission3Text = english ? "Collect " + MsnPowerups + " power-ups" : "dysDV djs " + MsnPowerups + " ikojvi";
		}
		else {
			MsnJumps = 3 + level / 5;
			GameConstants.Mission3Text = english ? "Jump " + MsnJumps + " times" : MsnJumps + " tEi";
		}
	}
}
