using System.Collections.Generic;
using ChartboostSDK;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class PlayTests {

	static GameObject button { get { return Game.button; } }

	[Fact]
	public void PauseStopsTimeAndTheMenuResumesRestartsOrLeaves () {
		Game.Load (3);
		GameControl control = Scenes.gameControl;
		control.ButtonControl (button);
		// The blinking signal gives a sound to count while paused.
		control.leftSignal (button);
		Game.Frames (45);
		string time = Scenes.timerText.text;
		control.PauseButtonClicked (button);
		Assert.True (control.pauseDialoge.activeSelf);
		// While paused, two seconds of frames change neither the timer text nor the number of
		// signal sounds.
		Game.Frames (100);
		Assert.Equal (time, Scenes.timerText.text);
		Assert.Equal (2, Scenes.sound.source2.played.FindAll (clip => clip.name == "signal").Count);

		control.ResumeButtonClicked (button);
		Assert.False (control.pauseDialoge.activeSelf);
		Game.Frames (60);
		Assert.NotEqual (time, Scenes.timerText.text);

		control.PauseButtonClicked (button);
		// Restart puts the time scale back to 1 and reloads level 3 with a new GameControl.
		control.RestartButtonClicked (button);
		Game.Frames (1);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (3, Application.loadedLevel);
		Assert.NotSame (control, Scenes.gameControl);

		// On Android, going to the main menu shows an AdMob interstitial first.
		Application.platform = RuntimePlatform.Android;
		string printed = Game.Printed (() => Scenes.gameControl.MainMenuClicked (button));
		Assert.Contains ("AdMob interstitial", printed);
		Game.Frames (1);
		Assert.Equal (0, Application.loadedLevel);
	}

	// the gear changed, the race button pressed again
	static void Reverse () {
		Scenes.gameControl.RaceButtonReleased ();
		Scenes.gameControl.GearPress ();
		Scenes.gameControl.RaceButtonPressed ();
	}

	// reverses into the school's building
	static void Crash () {
		Reverse ();
		// Crashed sets the time scale to 0, which ends this wait; ten seconds is the limit.
		Assert.True (Program.RunUntil (() => Time.timeScale == 0, 10));
	}

	[Fact]
	public void CrashShowsTheDialogAndAReadyVideoContinuesElseTheLevelFails () {
		Game.Load (3);
		Crash ();
		Assert.Equal ("crash", Scenes.sound.source2.played [Scenes.sound.source2.played.Count - 1].name);
		Assert.False (Scenes.gameControl.HeliSound.activeSelf);
		Assert.True (Scenes.gameComplete.CrashedDialoge.activeSelf);
		// The ad made ready at the main menu is shown, time restarts, the dialog closes and the
		// helicopter sound returns without a fail.
		string printed = Game.Printed (() => Scenes.gameControl.WatchVideo ());
		Assert.Contains ("Unity ad shown", printed);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Scenes.gameComplete.CrashedDialoge.activeSelf);
		Assert.True (Scenes.gameControl.HeliSound.activeSelf);
		Assert.False (Scenes.gameComplete.levelFailDialoge.activeSelf);

		Application.LoadLevel (3);
		Game.Frames (2);
		Crash ();
		// Advertisement.Show uses up the ready ad, so WatchVideo fails the level and hides the
		// controls instead.
		Advertisement.Show ();
		Scenes.gameControl.WatchVideo ();
		Assert.True (Scenes.gameComplete.levelFailDialoge.activeSelf);
		Assert.False (Scenes.controls.activeSelf);

		Application.LoadLevel (3);
		Game.Frames (2);
		Crash ();
		// Cancel on the crashed dialog fails the level.
		Scenes.gameControl.Cancel ();
		Assert.False (Scenes.gameComplete.CrashedDialoge.activeSelf);
		Assert.True (Scenes.gameComplete.levelFailDialoge.activeSelf);
	}

	[Fact]
	public void SpeedometerShowsKilometresPerHour () {
		Game.Load (3);
		Scenes.gameControl.RaceButtonPressed ();
		Game.Frames (10);
		// After 0.2 s pressed the speed reads 36, ten units a second times 3.6, and the needle
		// stands at 324 degrees, that is -36.
		Assert.Equal ("36", Scenes.speedText.text);
		Image needle = Scenes.gameControl.speedoNeedle.GetComponent<Image> ();
		Assert.InRange (needle.rectTransform.localRotation.eulerAngles.z, 323.9f, 324.1f);
	}

	[Fact]
	public void RedLightHoldsTheTrafficAndThePlayersRaySeesTheSignal () {
		Game.Load (3);
		// A traffic light at z 20: red and yellow lamps and a trigger tagged sigstop.
		GameObject signal = new GameObject ("signal");
		GameObject red = new GameObject ("red"), yellow = new GameObject ("yellow"), stop = new GameObject ("sigstop");
		foreach (GameObject part in new [] { red, yellow, stop }) {
			part.transform.parent = signal.transform;
		}
		signal.transform.position = new Vector3 (0, 0, 20);
		yellow.SetActive (false);
		stop.tag = "sigstop";
		stop.AddComponent<Collider> ().isTrigger = true;

		GameObject car = new GameObject ("car");
		car.AddComponent<NavMeshAgent> ().speed = 5;
		checkSignals traffic = car.AddComponent<checkSignals> ();
		Game.Frames (1);
		// CheckSig stops the traffic while red is on; 0.6 s after red goes off it is free again,
		// and a new check stays free.
		traffic.CheckSig (signal);
		Assert.True (checkSignals.StopAtSignal);
		Game.Frames (50);
		Assert.True (checkSignals.StopAtSignal);
		red.SetActive (false);
		Game.Frames (30);
		Assert.False (checkSignals.StopAtSignal);
		traffic.CheckSig (signal);
		Assert.False (checkSignals.StopAtSignal);

		red.SetActive (true);
		checkSignalForPlayer look = Scenes.bus.AddComponent<checkSignalForPlayer> ();
		// The bus starts near z 0, so z 12 is 8 units short of the light and z 17 is 3 short,
		// inside distance 10 and distance1 3.
		look.distance = 10;
		look.distance1 = 3;
		Scenes.gameControl.RaceButtonPressed ();
		string printed = Game.Printed (() => Program.RunUntil (() => Scenes.bus.transform.position.z > 12, 5));
		Assert.Contains ("stop now\nruk jao", printed);
		printed = Game.Printed (() => Program.RunUntil (() => Scenes.bus.transform.position.z > 17, 5));
		Assert.Contains ("gameover", printed);
		Assert.DoesNotContain ("gameover not", printed);

		red.SetActive (false);
		// With yellow instead of red, passing the light prints gameover not.
		yellow.SetActive (true);
		Reverse ();
		printed = Game.Printed (() => Program.RunUntil (() => Scenes.bus.transform.position.z < 5, 5));
		Assert.Contains ("chalta reh", printed);
		Reverse ();
		printed = Game.Printed (() => Program.RunUntil (() => Scenes.bus.transform.position.z > 17, 5));
		Assert.Contains ("stop now\nready to go", printed);
		Assert.Contains ("gameover not", printed);
	}

	[Fact]
	public void TrafficInThePlayersTriggerStopsAndGetsItsSpeedBack () {
		Game.Load (3);
		GameObject car = new GameObject ("car");
		// A traffic trigger at z 15 in the bus's path: its agent speed should fall to 0 as the bus
		// meets it and return to 5 once the bus is past.
		car.transform.position = new Vector3 (0, 0, 15);
		car.tag = "trafic";
		car.AddComponent<Collider> ().isTrigger = true;
		NavMeshAgent agent = car.AddComponent<NavMeshAgent> ();
		agent.speed = 5;
		car.AddComponent<SWS.navMove> ();
		Scenes.gameControl.RaceButtonPressed ();
		Assert.True (Program.RunUntil (() => agent.speed == 0, 3));
		Assert.True (Program.RunUntil (() => agent.speed == 5, 3));
		Assert.True (Scenes.bus.transform.position.z > 15);
	}

	[Fact]
	public void AdsShowWhenReadyFallBackToAdMobAndCacheByScene () {
		Game.Load (3);
		AdsCallingScript ads = new GameObject ("ads").AddComponent<AdsCallingScript> ();
		// One frame after the ad script starts, the banner is shown and hidden.
		string printed = Game.Printed (() => Game.Frames (1));
		Assert.Contains ("AdMob banner YOUR_ADMOB_BANNER_ID_ANDROID shown", printed);
		Assert.Contains ("AdMob banner hidden", printed);
		Assert.Contains ("AdMob interstitial", Game.Printed (() => ads.ShowInterstitial ()));
		// Once the AdMob interstitial is used up, ShowInterstitial shows none, and a loaded one is
		// expected afterward.
		ShowAdmob.interstitial.Show ();
		Assert.DoesNotContain ("AdMob interstitial", Game.Printed (() => ads.ShowInterstitial ()));
		Assert.True (ShowAdmob.interstitial.IsLoaded ());

		Assert.Contains ("Unity ad shown", Game.Printed (() => ads.showUnityad ()));
		// Advertisement.Show uses up the ready ad, so showUnityad prints its not-ready message.
		Advertisement.Show ();
		Assert.Contains ("unity ad is not ready now", Game.Printed (() => ads.showUnityad ()));

		List<CBLocation> cached = new List<CBLocation> ();
		System.Action<CBLocation> record = location => cached.Add (location);
		Chartboost.didCacheInterstitial += record;
		// With auto-caching off, showing Default drops it from the cache if it was there, so
		// Showchartboost first falls back to AdMob, then finds Default cached again; the level
		// also caches GameOver.
		Chartboost.setAutoCacheAds (false);
		Chartboost.showInterstitial (CBLocation.Default);
		Assert.Contains ("AdMob interstitial", Game.Printed (() => ads.Showchartboost ()));
		Assert.Contains ("Chartboost interstitial shown at Default", Game.Printed (() => ads.Showchartboost ()));
		Assert.Contains (CBLocation.GameOver, cached);

		cached.Clear ();
		Application.platform = RuntimePlatform.Android;
		// On Android, Escape sets the ad script's scene to quit and caches the Quit location.
		Engine.PressKey (KeyCode.Escape);
		Game.Frames (1);
		Chartboost.didCacheInterstitial -= record;
		Assert.Equal ("quit", ShowAdmob.currentScene);
		Assert.Contains (CBLocation.Quit, cached);
	}

	[Fact]
	public void BackKeyOpensTheExitDialogOnAndroidAndLinksOpenStorePages () {
		Game.Load (0);
		// Off Android the back key does nothing; on Android it opens the exit dialog, whose no
		// closes it and whose yes quits.
		Engine.PressKey (KeyCode.Escape);
		Game.Frames (1);
		Assert.False (Scenes.exitDialog.activeSelf);

		Application.platform = RuntimePlatform.Android;
		Engine.PressKey (KeyCode.Escape);
		Game.Frames (1);
		Assert.True (Scenes.exitDialog.activeSelf);
		Scenes.exitDialog.transform.FindChild ("no").gameObject.SendMessage ("OnMouseDown");
		Assert.False (Scenes.exitDialog.activeSelf);
		Assert.False (Engine.quit);
		Assert.Contains ("Application.Quit", Game.Printed (() => Scenes.exitDialog.transform.FindChild ("yes").gameObject.SendMessage ("OnMouseDown")));
		Assert.True (Engine.quit);

		Assert.Contains ("OpenURL https://play.google.com/store/apps/details?id=com.zalneno.strawberry.cake", Game.Printed (() => GameObject.Find ("rateus").SendMessage ("OnMouseUp")));
		Assert.Contains ("OpenURL https://play.google.com/store/apps/developer?id=Zalneno%20Games&hl=en", Game.Printed (() => GameObject.Find ("morefun").SendMessage ("OnMouseUp")));
	}

	[Fact]
	public void CoinTurnsWithTheTimeScaleTyresTurnAndTextIsTyped () {
		Game.Load (1);
		Transform tyre = Scenes.shop.vehicle.transform.GetChild (0);
		tyre.localRotation = Quaternion.identity;
		Game.Frames (1);
		// One 0.02 s frame turns a shop tyre 50 degrees about x.
		Assert.InRange (tyre.eulerAngles.x, 49.9f, 50.1f);

		RotateCoin coin = new GameObject ("coin").AddComponent<RotateCoin> ();
		coin.rotationvalue = 10;
		// The coin turns rotationvalue degrees a frame, 30 after three, and not at all at time
		// scale 0.
		Game.Frames (3);
		Assert.InRange (coin.transform.eulerAngles.z, 29.9f, 30.1f);
		Time.timeScale = 0;
		Game.Frames (3);
		Assert.InRange (coin.transform.eulerAngles.z, 29.9f, 30.1f);
		Time.timeScale = 1;

		TextTyping typing = new GameObject ("typing").AddComponent<TextTyping> ();
		typing.text = typing.gameObject.AddComponent<Text> ();
		typing.textSpeed = 0.1f;
		// With textSpeed 0.1, 0.12 s shows the first letter and 0.52 s all three; a new
		// StartTyping types its text in place of the old.
		typing.StartTyping ("Go!");
		Game.Frames (6);
		Assert.Equal ("G", typing.text.text);
		Game.Frames (20);
		Assert.Equal ("Go!", typing.text.text);
		typing.StartTyping ("Up");
		Game.Frames (20);
		Assert.Equal ("Up", typing.text.text);
	}
}
