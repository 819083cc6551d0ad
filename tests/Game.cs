using System;
using System.IO;
using UnityEngine;

// Starts the game as the player does, from the main menu (the ads start there), then loads a scene of the example.
static class Game {

	public static GameObject button = new GameObject ("button");

	/// <summary>
	/// Prefs are cleared before levelno is set, so each test starts from fresh saved data. Scene 0
	/// runs one frame first so the menu can start the ads.
	/// </summary>
	public static void Load (int scene, int levelno = 1) {
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		PlayerPrefs.SetInt ("levelno", levelno);
		Constants.starttime = false;
		Scenes.Register ();
		Application.LoadLevel (0);
		Engine.Frame (0.02f);
		if (scene != 0) {
			Application.LoadLevel (scene);
			Engine.Run (0.1f);
		}
	}

	/// <summary>
	/// Each frame is 0.02 s, so 50 frames make one second.
	/// </summary>
	public static void Frames (int count) {
		for (int a = 0; a < count; a++) {
			Engine.Frame (0.02f);
		}
	}

	// what the scripts and the stand-ins print while the action runs
	public static string Printed (Action action) {
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter ();
		Console.SetOut (printed);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return printed.ToString ();
	}
}
