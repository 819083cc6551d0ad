using System;
using UnityEngine;

// Plays from the main menu to level 1 complete as a player would: the example only runs the frames and
// presses the buttons; every result comes from the game's scripts.
public static class Program {

	const float Step = 0.02f;
	static readonly GameObject button = new GameObject ("button");

	static void Say (string what) {
		Console.WriteLine ("== " + what);
	}

	// waits, a frame at a time, until the condition holds (at most the given seconds)
	public static bool RunUntil (Func<bool> condition, float seconds) {
		for (float t = 0; t < seconds; t += Step) {
			if (condition ()) {
				return true;
			}
			Engine.Frame (Step);
		}
		return condition ();
	}

	// the steer buttons turn the bus to the target, the race button drives it there
	public static void DriveTo (Vector3 target) {
		GameControl control = Scenes.gameControl;
		Transform bus = Scenes.bus.transform;
		RunUntil (() => {
			Vector3 d = target - bus.position;
			d.y = 0;
			if (d.magnitude < 0.3f) {
				return true;
			}
			Vector3 f = bus.forward;
			float angle = (float)Math.Atan2 (f.z * d.x - f.x * d.z, f.x * d.x + f.z * d.z) * Mathf.Rad2Deg;
			if (angle > 2) {
				control.RightButtonPressed (button);
			} else if (angle < -2) {
				control.LeftButtonPressed (button);
			} else {
				control.RightButtonReleased (button);
			}
			if (Math.Abs (angle) < 20) {
				control.RaceButtonPressed ();
			} else {
				control.RaceButtonReleased ();
			}
			return false;
		}, 60);
		control.RaceButtonReleased ();
		control.RightButtonReleased (button);
	}

	// the lift slider up until the bus is at that height
	public static void LiftTo (float height) {
		Scenes.gameControl.heliControls.value = 1;
		RunUntil (() => Scenes.bus.transform.position.y >= height, 20);
		Scenes.gameControl.LiftUnPressed ();
	}

	public static void Main () {
		Scenes.Register ();
		PlayerPrefs.DeleteAll ();
		Say ("main menu");
		Application.LoadLevel (0);
		Engine.Run (0.5f);
		Scenes.mainMenu.PlayClicked (button);
		Engine.Run (0.5f);

		Say ("vehicle shop: cash " + Scenes.shop.cashtext.text);
		Scenes.shop.Play (button);
		Engine.Run (0.5f);

		Say ("level selection");
		Scenes.levelSelection.LevelSelect (1);
		RunUntil (() => Application.loadedLevel == 3, 5);
		Engine.Run (0.5f);

		Say ("level " + PlayerPrefs.GetInt ("levelno") + ": button controls, drive to " + LevelManager.lastparking.name);
		Scenes.gameControl.ButtonControl (button);
		DriveTo (LevelManager.lastparking.transform.position);
		Say ("parked at " + Scenes.bus.transform.position + ", passengers walk to the door");
		RunUntil (() => UnityChan.checkparking.passengerloadcount >= LevelManager.passenger && Scenes.controls.activeSelf, 20);
		Say (UnityChan.checkparking.passengerloadcount + " aboard, cash " + Scenes.cashText.text + ", school spot shown: " + Scenes.school.activeSelf);

		LiftTo (Scenes.school.transform.position.y);
		DriveTo (Scenes.school.transform.position);
		Say ("parked at the school " + Scenes.bus.transform.position + ", time " + Scenes.timerText.text);
		RunUntil (() => Scenes.gameComplete.levelCompleteDialoge.activeSelf, 10);
		Engine.Run (1);

		Transform rider = Scenes.bus.transform.FindChild ("Passenger").GetChild (0);
		Say ("level complete: " + Scenes.gameComplete.levelCompleteDialoge.activeSelf + ", a passenger off at " + rider.position + ", camera circling at " + Scenes.mainCamera.transform.position);
		Say ("cash " + PlayerPrefs.GetInt ("cash") + ", unlocklevelno " + PlayerPrefs.GetInt ("unlocklevelno") + ", levelno " + PlayerPrefs.GetInt ("levelno"));
	}
}
