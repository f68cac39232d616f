/*
 * Runs the result scene once from the command line and prints what its start left behind: the
 * window and star materials, the star animation, the music, the saved states of the level and the
 * next one, whether the next-level button and end-of-game screen remain, and the scene loaded by
 * pressing next or repeat.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// dotnet run --project example -- LEVEL BROKEN: the result scene of LEVEL (default 1) played with
/// BROKEN broken eggs (default 0), started as the engine starts it.
/// </summary>
public static class Program {
	static readonly string[] stateNames = { "LEVEL_STATE_LOCKED", "LEVEL_STATE_NEVERPLAYED",
		"LEVEL_STATE_PLAYED", "LEVEL_STATE_QUALIFY1", "LEVEL_STATE_QUALIFY2", "LEVEL_STATE_QUALIFY3" };

	public static void Main(string[] args)
	{
		// int.Parse throws on a non-numeric argument; a missing argument falls back to level 1 and
		// no broken eggs.
		int theLevel = args.Length > 0 ? int.Parse(args[0]) : 1;
		int theBroken = args.Length > 1 ? int.Parse(args[1]) : 0;

		GameObject theManager = ResultScene.Build(theLevel, theBroken);
		// The manager's Start runs before its QualifyScreen's, as the manager expects.
		theManager.BroadcastMessage("Start");

		Transform theScreen = theManager.transform.Find("QualifyScreen");
		Console.WriteLine("window: " + theScreen.Find("Ventana").GetComponent<MeshRenderer>().material.name);
		for (int i = 1; i <= 3; i++)
		{
			Transform theStar = theScreen.Find("Estrella" + i);
			Console.WriteLine("star " + i + ": " + theStar.GetComponent<MeshRenderer>().material.name +
				(theStar.GetComponent<Animation>().IsPlaying("star-yes") ? ", animated" : ""));
		}
		AudioSource theMusic = Camera.main.GetComponent<AudioSource>();
		Console.WriteLine("music playing: " + (theMusic.isPlaying ? theMusic.clip.name : "none"));
		// stateNames is indexed by the saved value, whose constants run from 0 to 5 in the same
		// order, so an unsaved level reads as LEVEL_STATE_LOCKED.
		Console.WriteLine("Level" + theLevel + ": " + stateNames[PlayerPrefs.GetInt("Level" + theLevel, GameConfig.LEVEL_STATE_LOCKED)]);
		Console.WriteLine("Level" + (theLevel + 1) + ": " + stateNames[PlayerPrefs.GetInt("Level" + (theLevel + 1), GameConfig.LEVEL_STATE_LOCKED)]);
		bool theNextButton = theScreen.Find("BotonSiguienteNivel") != null;
		Console.WriteLine("next-level button: " + (theNextButton ? "stays" : "removed"));
		Console.WriteLine("end-of-game screen: " + (theManager.transform.Find("PantallaFinJuego").gameObject.activeSelf ? "shows" : "hidden"));

		// With the button kept the next level loads, else the same one: for level 3, repeat loads
		// 5 + 3 - 1 = 7 and next loads 8.
		theManager.GetComponent<QualifyScreenManager>().ProcessEvent(theNextButton ?
			QualifyScreenManager.Events.GOTONEXTLEVEL : QualifyScreenManager.Events.REPEATLEVEL);
		Console.WriteLine("scene loaded: " + SceneManager.GetActiveScene().buildIndex);
	}
}
