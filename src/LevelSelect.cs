/*
 * Statics hold the chosen level and city; neither is saved.
 */
using UnityEngine;

public class LevelSelect : MonoBehaviour {

	public static int LevelNo = 1;
	public static string CurrentCity = "Africa";
}
