/*
 * Picks one trivia question and its answer for LevelSelect.CurrentCity, in the language set by
 * GameConstants.CurrentLanguage, and leaves both in TriviaQuestion and TriviaCorrectOpt. AskTrivia
 * must run before those two are read, since they stay null until then.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriviaBonus : MonoBehaviour {

	public static string TriviaQuestion, TriviaCorrectOpt;

	// City; question and answer in English; question and answer in Hindi.
	static string[,] Questions = new string[,] {
		{"Africa", "Where is South Africa?", "In Africa", "nf{k.k vQzhdk dgkWa ij gS \\", "vQzhdk esa"},
		{"Africa", "Where is the Safari?", "In South Africa", "lQkjh dgkWa ij gS \\", "nf{k.k vQzhdk esa"},
		{"Rio", "Where is the Olympic torch?", "In Rio", "vksyfEid dh VkWpZ dgkWa ij gS \\", "fj;ks esa"},
		{"Rio", "Where are the Olympics?", "In Rio", "vksyfEid dgkWa ij gS \\", "fj;ks esa"},
		{"London", "Where is Big Ben?", "In London", "fcx csu dgkWa ij gS \\", "yanu esa"},
		{"London", "Where is the London Eye?", "In London", "yanu vkbZ dgkWa ij gS \\", "yanu esa"},
		{"Italy", "Where is Pizza Margherita from?", "Italy", "fiTtk ekxsZfjVk dgkWa ls gS \\", "bVyh"},
		{"Italy", "What have we ordered at the restaurant?", "Pizza Margherita", "geus jsLVksjasV esa D;k eWaxok;k gS \\", "fiTtk ekxsZfjVk"},
		{"USA", "Where is Disneyland?", "In the USA", "fMTuhySaM dgkWa ij gS \\", "vesfjdk esa"},
		{"USA", "Where are Universal Studios?", "In the USA", ";wfuolZy LVqfM;ksa dgkWa ij gS \\", "vesfjdk esa"},
		{"India", "Where is the Gateway of India?", "In Mumbai", "xsV os vkWQ bafM;k dgkWa ij gS \\", "eqacbZ esa"},
		{"India", "Where is Rajasthan?", "In India", "jktLFkku dgkWa ij gS \\", "Hkkjr esa"}
	};

	// Chooses a question about the current city, or about any city when there is none for it.
	public static void AskTrivia () {
		List<int> rows = new List<int> ();
		for (int i = 0; i < Questions.GetLength(0); i++)
			if (Questions[i, 0] == LevelSelect.CurrentCity) rows.Add(i);
		// Random.Range with ints excludes its upper bound, so the pick is always a valid index
		// into rows. For "London", rows holds 4 and 5, and each is chosen about half the time.
		int row = rows.Count > 0 ? rows[Random.Range(0, rows.Count)] : Random.Range(0, Questions.GetLength(0));
		// Only "Hindi" selects the Hindi columns 3 and 4; any other language gets the English
		// columns 1 and 2. The answer is always the column right after the question.
		int column = GameConstants.CurrentLanguage == "Hindi" ? 3 : 1;
		TriviaQuestion = Questions[row, column];
		TriviaCorrectOpt = Questions[row, column + 1];
	}

	/// <summary>
	/// Casts the code to a single UTF-16 char, so 65 gives "A". The unchecked cast keeps only the
	/// low 16 bits of the code.
	/// </summary>
	public static string GetCharacter (int code) {
		return ((char)code).ToString();
	}
}
