/*
 * Builds the game's four scenes in code: Register maps indices 0 to 3 to builders, and
 * Engine.Frame clears every object before calling the chosen one, so each load starts from
 * nothing. Each builder runs Common first, which replaces the sound field, and only then hands
 * that sound manager to its scripts. Spot assembles a parking spot with a fixed child order. The
 * static fields are overwritten on each build and give the example its handles on what a player
 * touches.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityChan;

// The game's four scenes, built from code as the editor would lay them out (no scene files, no art):
// 0 main menu, 1 vehicle shop, 2 level selection, 3 the level. The fields hold what the player reaches.
public static class Scenes {

	public static MainMenuScipt mainMenu;
	public static GameObject exitDialog;
	public static vehicleSelection shop;
	public static LevelSelectionScript levelSelection;
	public static GameControl gameControl;
	public static GameCompleteScript gameComplete;
	/// <summary>
	/// Common replaces this in every scene, so a builder may pass it on only after Common has run.
	/// </summary>
	public static SoundManager sound;
	public static GameObject bus, controls, school, parkingbar, mainCamera, parkingpos, building;
	public static Text cashText, timerText, speedText;

	/// <summary>
	/// Has to run before the first Frame after Application.LoadLevel, since Frame looks the builder
	/// up by index and an unregistered index throws there.
	/// </summary>
	public static void Register () {
		Engine.scenes [0] = MainMenu;
		Engine.scenes [1] = VehicleShop;
		Engine.scenes [2] = LevelSelection;
		Engine.scenes [3] = Level;
	}

	static GameObject Make (string name, GameObject parent, bool active = true) {
		GameObject obj = new GameObject (name);
		obj.transform.parent = parent == null ? null : parent.transform;
		// The parent setter kept the new object at the world origin, which as a local offset is
		// minus the parent's position; setting zero here puts the object on the parent instead.
		obj.transform.localPosition = Vector3.zero;
		// An inactive object and its children get no Start or Update and no contacts, and
		// GameObject.Find and FindGameObjectWithTag pass them by.
		obj.SetActive (active);
		return obj;
	}

	static GameObject Place (string name, GameObject parent, Vector3 localPosition) {
		GameObject obj = Make (name, parent);
		obj.transform.localPosition = localPosition;
		return obj;
	}

	static Text Label (string name, GameObject parent) {
		return Make (name, parent).AddComponent<Text> ();
	}

	static Collider Box (GameObject obj, Vector3 size, bool isTrigger) {
		// The box is centred on the object and size gives full widths. A trigger box gets trigger
		// enter, stay and exit, and a solid one gets only collision enter, in both cases only
		// against an object with a Rigidbody.
		Collider box = obj.AddComponent<Collider> ();
		box.size = size;
		box.isTrigger = isTrigger;
		return box;
	}

	// every scene has the sound manager and the ads object
	static void Common (string scenename) {
		GameObject obj = Make ("SoundManager", null);
		sound = obj.AddComponent<SoundManager> ();
		sound.source1 = obj.AddComponent<AudioSource> ();
		sound.source2 = obj.AddComponent<AudioSource> ();
		sound.buttonclick = new AudioClip { name = "click" };
		sound.HornSoundclip = new AudioClip { name = "horn" };
		sound.hurrahSound = new AudioClip { name = "hurrah" };
		sound.signalClip = new AudioClip { name = "signal" };
		sound.crashclip = new AudioClip { name = "crash" };
		sound.radiosounds = new [] { new AudioClip { name = "radio1" }, new AudioClip { name = "radio2" } };
		Make ("Ads", null).AddComponent<ShowAdmob> ().scenename = scenename;
	}

	static void MainMenu () {
		Common ("main");
		GameObject menu = Make ("MainMenu", null);
		mainMenu = menu.AddComponent<MainMenuScipt> ();
		mainMenu.sound = sound;
		mainMenu.splash = Make ("splash", menu);
		exitDialog = Make ("exit", menu, false);
		menu.AddComponent<KeyBackClick> ().exit = exitDialog;
		Make ("yes", exitDialog).AddComponent<KeyBackClick> ().exit = exitDialog;
		Make ("no", exitDialog).AddComponent<KeyBackClick> ().exit = exitDialog;
		Make ("rateus", menu).AddComponent<morefun> ();
		Make ("morefun", menu).AddComponent<morefun> ();
	}

	static void VehicleShop () {
		Common ("mid");
		GameObject obj = Make ("VehicleSelection", null);
		shop = obj.AddComponent<vehicleSelection> ();
		shop.sound = sound;
		shop.vehiclelock = Make ("lock", obj);
		shop.lockedDialoge = Make ("lockeddialog", obj);
		shop.lockedDialoge.AddComponent<Image> ();
		Make ("box", shop.lockedDialoge, false);
		shop.vehicle = Make ("vehicles", obj);
		// Three vehicles in this order, with only the first shown; vehicleprices below has as many
		// entries.
		Make ("Bus", shop.vehicle).AddComponent<rotateTyres> ();
		Make ("SchoolBus", shop.vehicle, false);
		Make ("DoubleDecker", shop.vehicle, false);
		shop.vehicleprices = new [] { 0, 1000, 5000 };
		shop.cashtext = Label ("cash", obj);
		shop.vehicleprice = Label ("price", obj);
		shop.Buybtn = Make ("buy", obj);
	}

	static void LevelSelection () {
		Common ("mid");
		GameObject obj = Make ("LevelSelection", null);
		levelSelection = obj.AddComponent<LevelSelectionScript> ();
		levelSelection.sound = sound;
		levelSelection.levelsLock = Make ("locks", obj);
		for (int a = 0; a < 15; a++) {
			Make ("lock" + (a + 1), levelSelection.levelsLock, false);
		}
		levelSelection.lockDialog = Make ("lockdialog", obj, false);
		levelSelection.loading = Make ("loading", obj, false);
		levelSelection.loadingbar = Make ("loadingbar", levelSelection.loading).AddComponent<Image> ();
		levelSelection.loadingbar.fillAmount = 0;
	}

	// a spot: child 0 the four corners, 1 the blinking arrows, 2 the drop point, then its passengers
	static GameObject Spot (string name, GameObject parent, Vector3 position, int passengers) {
		// The spot is built inactive, so its corners and arrow script stay off until something
		// activates it. Its world position is set before parenting, and the parent setter keeps
		// it.
		GameObject spot = Make (name, null, false);
		spot.transform.position = position;
		spot.transform.parent = parent == null ? null : parent.transform;
		GameObject corners = Make ("corners", spot);
		for (int a = 0; a < 4; a++) {
			// Even a gives x -1 and odd a gives x 1; a below 2 gives z -3, otherwise z 3. So a = 2
			// gives (-1, 0, 3) and tag park3, and the four triggers mark a 2 by 6 rectangle.
			GameObject corner = Place ("corner", corners, new Vector3 (a % 2 == 0 ? -1 : 1, 0, a < 2 ? -3 : 3));
			corner.tag = "park" + (a + 1);
			Box (corner, new Vector3 (0.5f, 0.5f, 0.5f), true);
		}
		GameObject arrows = Make ("arrows", spot);
		arrows.AddComponent<ParkingAnimScript> ();
		for (int a = 0; a < 3; a++) {
			Make ("arrow", arrows);
		}
		Place ("drop", spot, new Vector3 (8, 0, 0));
		GameObject group = Make ("passenger", spot);
		for (int a = 0; a < passengers; a++) {
			// Passenger a stands at z a - 1, so three passengers get -1, 0 and 1; a count of 0, as
			// for the school, leaves the group empty.
			GameObject passenger = Place ("child", group, new Vector3 (5, 0, a - 1));
			passenger.transform.localRotation = Quaternion.Euler (0, -90, 0);
			passenger.AddComponent<Animator> ();
			characterMovement walk = passenger.AddComponent<characterMovement> ();
			// While disabled, the walking script gets no Start or Update. It copies cashText,
			// which therefore has to exist before any Spot call.
			walk.enabled = false;
			walk.cashtext = cashText;
			walk.dollar = Make ("dollar", passenger);
			walk.dollar.AddComponent<Animation> ();
		}
		return spot;
	}

	static void Level () {
		Common ("last");
		GameObject canvas = Make ("Canvas", null);
		cashText = Label ("cash", canvas);
		GameObject objective = Make ("objective", canvas, false);
		controls = Make ("Controls", canvas);
		GameObject controlDialog = Make ("controldialog", canvas);
		parkingbar = Make ("parkingbar", canvas);
		parkingbar.AddComponent<Image> ().fillAmount = 0;
		speedText = Label ("speed", canvas);
		// Giving the needle a RectTransform makes the Image's rectTransform non-null; the needle
		// has no parent, not even the canvas.
		GameObject needle = new GameObject ("needle", typeof(RectTransform));
		needle.AddComponent<Image> ();

		gameComplete = Make ("GameComplete", null).AddComponent<GameCompleteScript> ();
		gameComplete.levelCompleteDialoge = Make ("levelcomplete", canvas, false);
		gameComplete.levelFailDialoge = Make ("levelfail", canvas, false);
		gameComplete.CrashedDialoge = Make ("crashed", canvas, false);
		// The same controls object goes to the timer and to checkparking; GameCompleteScript hides
		// it on both completion and failure.
		gameComplete.controls = controls;

		TimeerScript timer = Make ("Timer", canvas).AddComponent<TimeerScript> ();
		timer.time = timer.gameObject;
		timerText = timer.gameObject.AddComponent<Text> ();
		timer.gamecond = gameComplete;
		timer.controls = controls;

		GameObject heliSound = Make ("HeliSound", null);
		heliSound.AddComponent<AudioSource> ();

		gameControl = Make ("GameControl", null).AddComponent<GameControl> ();
		gameControl.sound = sound;
		gameControl.gamecond = gameComplete;
		gameControl.HeliSound = heliSound;
		gameControl.controldialoge = controlDialog;
		gameControl.ObjectiveDialoge = objective;
		// Program's LiftTo drives the lift through this slider's value.
		gameControl.steercontrols = Make ("steer", controls, false);
		gameControl.gearDrive = Make ("drive", controls);
		gameControl.gearReverse = Make ("reverse", controls, false);
		gameControl.speedoNeedle = needle;
		gameControl.heliControls = Make ("lift", controls).AddComponent<Slider> ();
		gameControl.leftSignalActiveBtn = Make ("leftactive", controls, false);
		gameControl.rightSignalActiveBtn = Make ("rightactive", controls, false);
		gameControl.parkingSignalActiveBtn = Make ("hazardactive", controls, false);
		gameControl.pauseDialoge = Make ("pause", canvas, false);
		gameControl.CrashedDialoge = gameComplete.CrashedDialoge;

		mainCamera = Make ("Main Camera", null);
		mainCamera.AddComponent<SmoothFollow1> ();
		CameraController campos = mainCamera.AddComponent<CameraController> ();

		// the school, on a roof: the bus lifts to it
		building = Place ("school building", null, new Vector3 (0, 2, -40));
		building.tag = "building";
		// A solid box spanning y 0 to 4, so the school spot at y 6 sits 2 above the roof.
		Box (building, new Vector3 (10, 4, 10), false);
		school = Spot ("school", null, new Vector3 (0, 6, -40), 0);

		LevelManager levelManager = Make ("LevelManager", null).AddComponent<LevelManager> ();
		levelManager.objectivedialoge = objective;
		levelManager.cashtext = cashText;
		parkingpos = Make ("parkings", null);
		levelManager.parkingpos = parkingpos;
		Spot ("spot1", parkingpos, new Vector3 (0, 0, 40), 3);
		Spot ("spot2", parkingpos, new Vector3 (30, 0, 30), 3);
		Spot ("spot3", parkingpos, new Vector3 (-30, 0, 30), 3);

		GameObject vehicles = Make ("VehicleManager", null);
		VehicleManager vehicleManager = vehicles.AddComponent<VehicleManager> ();
		vehicleManager.campos = campos;
		vehicleManager.controls = gameControl;
		// The bus starts inactive, so its scripts get no Start or Update and its box gets no
		// contacts until something activates it.
		bus = Make ("Bus", vehicles, false);
		// This is the only Rigidbody in any scene, so every physics message involves the bus,
		// either against spot corners or against the building.
		bus.AddComponent<Rigidbody> ();
		Box (bus, new Vector3 (3, 2, 8), false);
		bus.AddComponent<HelicopterController> ();
		bus.AddComponent<EVP.VehicleStandardInput> ();
		SpeedoMeterWorking speedo = bus.AddComponent<SpeedoMeterWorking> ();
		speedo.needleSprite = needle.GetComponent<Image> ();
		speedo.sppedText = speedText;
		Make ("backlights", bus, false);
		GameObject signals = Make ("carsignals", bus, false);
		Make ("right", signals, false);
		Make ("left", signals, false);
		GameObject riders = Make ("Passenger", bus);
		// Three hidden riders at local z -1, 0 and 1, each pointed at the school spot; Program
		// takes the first with FindChild and GetChild (0).
		for (int a = 0; a < 3; a++) {
			GameObject rider = Place ("rider", riders, new Vector3 (1, 0, a - 1));
			rider.SetActive (false);
			rider.AddComponent<Animator> ();
			rider.AddComponent<PassengerDropMovement> ().lastparking = school;
		}
		// Half the bus box width is 1.5, so the door at local x 1.6 sits 0.1 beyond it.
		Place ("door", bus, new Vector3 (1.6f, 0, 0)).tag = "door";
		GameObject cockpit = Place ("cockpit", bus, new Vector3 (0, 1, 3));
		// This is set here because the bus did not exist yet when the camera was made; the two
		// views are the bus itself and the cockpit.
		mainCamera.GetComponent<SmoothFollow1> ().cameraSwitchView = new [] { bus.transform, cockpit.transform };

		// Added last, so on each message to the bus its handlers run after those of the earlier
		// components, since Send visits components in the order they were added.
		checkparking parking = bus.AddComponent<checkparking> ();
		parking.parkingbar = parkingbar;
		parking.controls = controls;
		parking.sound = sound;
		parking.gamecond = gameComplete;
		parking.campos = campos;
		parking.controllers = gameControl;
		parking.SchoolLastParking = school;
		parking.heliSound = heliSound;
	}
}
