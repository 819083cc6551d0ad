/*
 * Drives level scenes through the game's scripts and checks the results: the level setup for each
 * level number, the drive, reverse, steer, brake and lift controls, the signal lamps and control
 * choice, the parking, boarding and school run, and the follow camera. Each test starts with
 * Game.Load(3), which resets the engine and PlayerPrefs and sets levelno 1, so no test depends on
 * another. Game.Frames steps 0.02 s frames, so 50 frames make one second.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityChan;
using Xunit;

public class LevelTests {

	static GameObject button { get { return Game.button; } }

	[Fact]
	public void LevelSetsTargetSpotsCashAndHandsTheVehicleOn () {
		Game.Load (3);
		// Level 1 asks for three passengers and has two parking spots under parkingpos, and the
		// target spot is expected active and without a parent.
		Assert.Equal (3, LevelManager.passenger);
		Assert.Equal (2, Scenes.parkingpos.transform.childCount);
		Assert.True (LevelManager.lastparking.activeSelf);
		Assert.Null (LevelManager.lastparking.transform.parent);
		Assert.Equal ("0", Scenes.cashText.text);
		Assert.True (Scenes.bus.activeSelf);
		Assert.Equal ("Player", Scenes.bus.tag);
		Assert.Same (Scenes.bus.transform, Scenes.mainCamera.GetComponent<SmoothFollow1> ().target);

		// A van added inactive under the VehicleManager becomes the next vehicle: it is switched
		// on, tagged Player and followed by the camera while the bus goes off, and a second
		// NextVehicle comes back round to the bus.
		VehicleManager vehicles = GameObject.Find ("VehicleManager").GetComponent<VehicleManager> ();
		GameObject van = new GameObject ("Van");
		van.transform.parent = vehicles.transform;
		van.SetActive (false);
		vehicles.NextVehicle ();
		Assert.True (van.activeSelf);
		Assert.False (Scenes.bus.activeSelf);
		Assert.Equal ("Player", van.tag);
		Assert.Same (van.transform, Scenes.mainCamera.GetComponent<SmoothFollow1> ().target);
		vehicles.NextVehicle ();
		Assert.Same (Scenes.bus.transform, Scenes.mainCamera.GetComponent<SmoothFollow1> ().target);

		// Reloading with levelno 4 and cash 700 saved gives eight passengers, no spare spots and
		// the saved cash in the cash text.
		PlayerPrefs.SetInt ("levelno", 4);
		PlayerPrefs.SetInt ("cash", 700);
		Application.LoadLevel (3);
		Game.Frames (2);
		Assert.Equal (8, LevelManager.passenger);
		Assert.Equal (0, Scenes.parkingpos.transform.childCount);
		Assert.Equal ("700", Scenes.cashText.text);
	}

	[Fact]
	public void ControlsDriveReverseSteerBrakeAndLiftTheBus () {
		Game.Load (3);
		GameControl control = Scenes.gameControl;
		Transform bus = Scenes.bus.transform;
		control.ButtonControl (button);
		Assert.True (Constants.starttime);
		Assert.False (Constants.tiltcontrol);
		Assert.True (control.steercontrols.activeSelf);
		Assert.False (control.controldialoge.activeSelf);

		control.RaceButtonPressed ();
		Game.Frames (50);
		control.RaceButtonReleased ();
		Game.Frames (5);
		// A z near 10 after one second pressed, and still after five more frames, means about ten
		// units a second and a stop on release.
		Assert.InRange (bus.position.z, 9.5f, 10.5f);
		control.GearPress ();
		Assert.True (control.gearReverse.activeSelf);
		control.RaceButtonPressed ();
		Game.Frames (25);
		control.RaceButtonReleased ();
		// In reverse, half a second takes the bus back to about z 5.
		Assert.InRange (bus.position.z, 4.5f, 5.5f);

		control.LeftButtonPressed (button);
		Game.Frames (50);
		control.LeftButtonReleased (button);
		// One second on the left button leaves the yaw near 300, a 60 degree turn to the left.
		Assert.InRange (bus.eulerAngles.y, 299f, 301f);

		control.BreakButtonPressed ();
		Assert.True (bus.FindChild ("backlights").gameObject.activeSelf);
		control.BreakButtonReleased ();
		Assert.False (bus.FindChild ("backlights").gameObject.activeSelf);

		control.heliControls.value = 1;
		Game.Frames (50);
		control.LiftUnPressed ();
		Game.Frames (5);
		// One second with the slider at 1 raises the bus about two units, and LiftUnPressed stops
		// it.
		Assert.InRange (bus.position.y, 1.9f, 2.1f);
		// With the slider at -1, LiftUp(true) lowers the bus: half a second takes it from about 2
		// to about 1.
		control.heliControls.value = -1;
		control.LiftUp (true);
		Game.Frames (25);
		control.LiftUnPressed ();
		Assert.InRange (bus.position.y, 0.9f, 1.1f);
	}

	[Fact]
	public void SignalsBlinkAndTheControlChoiceStartsTheTimer () {
		Game.Load (3);
		GameControl control = Scenes.gameControl;
		GameObject left = control.carsignals.transform.GetChild (1).gameObject;
		// The left lamp (child 1 of carsignals) is on at once, off after 0.4 s and on again by 1
		// s, and the signal clip is played twice in that time.
		control.leftSignal (button);
		Assert.True (left.activeSelf);
		Assert.True (control.leftSignalActiveBtn.activeSelf);
		Game.Frames (20);
		Assert.False (left.activeSelf);
		Game.Frames (30);
		Assert.True (left.activeSelf);
		Assert.Equal (2, Scenes.sound.source2.played.FindAll (clip => clip.name == "signal").Count);

		control.ParkingSignal (button);
		Game.Frames (60);
		Assert.False (left.activeSelf);
		control.ParkingSignal (button);
		Assert.True (control.carsignals.activeSelf);
		Assert.True (control.carsignals.transform.GetChild (0).gameObject.activeSelf);
		Assert.True (control.parkingSignalActiveBtn.activeSelf);

		// Both objectiveok and TiltControl start the timer; TiltControl also chooses tilt and
		// hides the steer buttons.
		control.objectiveok ();
		Assert.True (Constants.starttime);
		Assert.False (control.ObjectiveDialoge.activeSelf);
		Constants.starttime = false;
		control.TiltControl (button);
		Assert.True (Constants.starttime);
		Assert.True (Constants.tiltcontrol);
		Assert.False (control.steercontrols.activeSelf);
	}

	[Fact]
	public void ParkingBoardsThePassengersAndTheSchoolCompletesTheLevel () {
		Game.Load (3);
		Scenes.gameControl.ButtonControl (button);
		Image bar = Scenes.parkingbar.GetComponent<Image> ();
		Program.DriveTo (LevelManager.lastparking.transform.position);
		Game.Frames (3);
		// Stopping on the spot starts filling the parking bar; driving 0.6 s away empties it
		// without a park.
		Assert.InRange (bar.fillAmount, 0.05f, 0.9f);
		Scenes.gameControl.RaceButtonPressed ();
		Game.Frames (30);
		Scenes.gameControl.RaceButtonReleased ();
		Assert.Equal (0, bar.fillAmount);
		Assert.False (checkparking.parksucces);

		Program.DriveTo (LevelManager.lastparking.transform.position);
		// A second stop parks within two seconds, hiding the controls and the school spot until
		// boarding ends.
		Assert.True (Program.RunUntil (() => checkparking.parksucces, 2));
		Assert.False (Scenes.controls.activeSelf);
		Assert.False (Scenes.school.activeSelf);
		Game.Frames (75);
		Assert.False (LevelManager.lastparking.transform.FindChild ("passenger").GetChild (2).GetComponent<characterMovement> ().enabled);
		Assert.True (Program.RunUntil (() => checkparking.passengerloadcount == 3 && Scenes.controls.activeSelf, 20));
		// Boarding three passengers raises the cash from 0 to 1500.
		Assert.Equal (1500, PlayerPrefs.GetInt ("cash"));
		Assert.Equal ("1500", Scenes.cashText.text);
		Assert.True (Scenes.school.activeSelf);

		Program.LiftTo (6);
		Program.DriveTo (Scenes.school.transform.position);
		Assert.True (Program.RunUntil (() => Scenes.gameComplete.levelCompleteDialoge.activeSelf, 3));
		Assert.False (Constants.starttime);
		// LevelComplete read levelno 1 and an unlocklevelno no higher than 1, so it set both to 2.
		Assert.Equal (2, PlayerPrefs.GetInt ("unlocklevelno"));
		Assert.Equal (2, PlayerPrefs.GetInt ("levelno"));
		Transform rider = Scenes.bus.transform.FindChild ("Passenger").GetChild (0);
		Assert.True (rider.gameObject.activeSelf);
		Vector3 riderAt = rider.position, cameraAt = Scenes.mainCamera.transform.position;
		Game.Frames (20);
		// Over 0.4 s the rider should move toward the school's child 2 and the camera more than
		// half a unit.
		Assert.True (Vector3.Distance (riderAt, Scenes.school.transform.GetChild (2).position) > Vector3.Distance (rider.position, Scenes.school.transform.GetChild (2).position));
		Assert.True (Vector3.Distance (cameraAt, Scenes.mainCamera.transform.position) > 0.5f);

		Scenes.gameControl.NextLevelButtonClicked (button);
		Game.Frames (2);
		// Next Level plays level 2: five passengers and one spare parking spot.
		Assert.Equal (5, LevelManager.passenger);
		Assert.Equal (1, Scenes.parkingpos.transform.childCount);
	}

	[Fact]
	public void CameraFollowsTheBusAndTheCameraButtonCyclesTheViews () {
		Game.Load (3);
		Game.Frames (200);
		Transform cam = Scenes.mainCamera.transform;
		// Four seconds of settling put the camera 5 up and 15 behind the bus at the origin.
		Assert.True (Vector3.Distance (cam.position, new Vector3 (0, 5, -15)) < 0.1f);
		Scenes.gameControl.RaceButtonPressed ();
		Game.Frames (100);
		Scenes.gameControl.RaceButtonReleased ();
		Game.Frames (200);
		// Two seconds of driving at ten units a second reach about z 20, and the camera settles 15
		// behind, at z 5.
		Assert.True (Vector3.Distance (cam.position, new Vector3 (0, 5, 5)) < 0.1f);

		SmoothFollow1 follow = Scenes.mainCamera.GetComponent<SmoothFollow1> ();
		follow.CamBtn ();
		Game.Frames (1);
		Assert.Equal ("cockpit", follow.target.gameObject.name);
		follow.CamBtn ();
		Game.Frames (1);
		Assert.Same (Scenes.bus.transform, follow.target);
	}
}
