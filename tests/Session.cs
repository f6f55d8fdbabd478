using System;
using System.IO;
using UnityEngine;
using UnityPlayer;
using Xunit;

// The engine, PlayerPrefs and the scripts' statics are one per process, as in Unity: one test at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// A launch of the Unity player stand-in, with what it prints caught.
public sealed class Session : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter output = new StringWriter ();
	readonly Runner runner;

	public Session (bool firstLaunch = true)
	{
		Console.SetOut (output);
		if (firstLaunch)
			PlayerPrefs.DeleteAll ();
		runner = new Runner ();
	}

	// A mission run started past the tutorial.
	public Session Start (int level, string city = "Africa")
	{
		GameConstants.IsTutorialOver = true;
		Do ("scene Game level=" + level + " city=" + city + " language=English character=Mo", "tap ButtonActions StartGame", "wait 1");
		return this;
	}

	public string Output { get { return output.ToString (); } }
	public Player Player { get { return (Player)runner.Script; } }
	public Store Store { get { return (Store)runner.Script; } }
	public test Cinematic { get { return (test)runner.Script; } }

	// Runs the commands and gives back what they printed; no script may have thrown.
	public string Do (params string[] commands)
	{
		int start = output.GetStringBuilder ().Length;
		foreach (string command in commands)
			runner.Run (command);
		string printed = Output.Substring (start);
		Assert.DoesNotContain ("Error:", printed);
		return printed;
	}

	// Raises Player's power-up flag until CameraFollow puts that power-up ahead, then runs into it.
	public string Take (string powerup)
	{
		for (int i = 0; i < 100 && !Do ("screen").Contains ("Pickup " + powerup); i++) {
			Player.ShouldSpawnPowerup = true;
			Do ("wait 0.02");
		}
		return Do ("hit " + powerup);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}
}
