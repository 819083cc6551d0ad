/*
 * Turns the on-screen driving UI into input for the current vehicle and runs the pause, signal and
 * crash dialogs. setDefaultControls binds the vehicle's input and helicopter components and finds
 * its light objects. It has to run before Update or any steering, throttle or lift handler, since
 * they all dereference those fields. The pause, resume, restart and menu handlers set
 * Time.timeScale alongside each scene change. The three signal handlers share isactive and a
 * self-restarting blink coroutine, which ResetSignalLights stops before each new choice.
 */
using UnityEngine;
using System.Collections;
using EVP;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class GameControl : MonoBehaviour {

	VehicleStandardInput vehiclecontrols;
	HelicopterController helicopter;

	public GameObject gearDrive;
	public GameObject gearReverse;

	public GameObject speedoNeedle;
	public GameObject controldialoge;
	public GameObject steercontrols;



	int gearNo = 0;				// 0 for drive, 1 for reverse

	public SoundManager sound;			// sound manager

	public GameObject backlights;
	public GameObject carsignals;
	public GameObject pauseDialoge;
	public GameObject ObjectiveDialoge;
	public GameObject CrashedDialoge;

	/// <summary>
	/// Highlight objects shown on the matching signal button while it blinks; ResetSignalLights
	/// hides all three.
	/// </summary>
	public GameObject leftSignalActiveBtn, rightSignalActiveBtn, parkingSignalActiveBtn;
	public Slider heliControls;

	public GameCompleteScript gamecond;

	public GameObject HeliSound;
	/// <summary>
	/// Flipped by every ResetSignalLights call, so signal presses alternate between starting a
	/// blink and turning all signals off, even when a different signal button is pressed the second
	/// time.
	/// </summary>
	bool isactive;

	void Start () {
		ShowAdmob.HideBanner ();

	}

	/// <summary>
	/// When the vehicle lacks one of these children, the field keeps whatever value it held before,
	/// which may be the previous vehicle's object.
	/// </summary>
	public void setDefaultControls(GameObject obj){
		helicopter = obj.GetComponent<HelicopterController> ();
		vehiclecontrols = obj.GetComponent<VehicleStandardInput> ();


		if (obj.transform.FindChild ("backlights") != null) {
			backlights = obj.transform.FindChild ("backlights").gameObject;
		}
		if (obj.transform.FindChild ("carsignals") != null) {
			carsignals = obj.transform.FindChild ("carsignals").gameObject;
		}

	}



	/// <summary>
	/// Polls the lift slider each frame: a positive value sets LiftUp and a negative one sets
	/// LiftDown. Exactly zero leaves both flags as they were, so LiftUnPressed is what clears them.
	/// </summary>
	void Update () {

		if (heliControls.value >0) {
			helicopter.LiftUp = true;
			helicopter.LiftDown = false;
		} 
		if(heliControls.value < 0){
			helicopter.LiftDown = true;
			helicopter.LiftUp = false;
		}
		ShowAdmob.HideBanner ();
	}



	// gear button is pressed
	public void GearPress(){
		sound.ButtonClickSound ();
		// Toggles gearNo between 0 and 1 and shows only the matching gear icon; RaceButtonPressed
		// reads these icons, not gearNo.
		if (gearNo == 1) {
			gearNo = 0;
		} else {
			gearNo++;
		}
		if (gearNo == 0) {
			gearDrive.SetActive (true);
			gearReverse.SetActive (false);
		} else if (gearNo == 1) {
			Debug.Log ("1");
			gearDrive.SetActive (false);
			gearReverse.SetActive (true);
		}
	}



	public void ButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3 (1f, 1f, 1f);
	}


	#region Button onclick tasks

	// lift up button is pressed
	public void LiftUp(bool temp){
		// The bool argument is ignored; the direction comes from the slider sign, just as in
		// Update.
		if (heliControls.value >0) {
			helicopter.LiftUp = true;
			helicopter.LiftDown = false;
		} 
		if(heliControls.value < 0){
			helicopter.LiftDown = true;
			helicopter.LiftUp = false;
		}
	}

	public void LiftUnPressed(){
		// Zeroing the slider as well keeps Update from setting a flag again on the next frame.
		heliControls.value = 0;
		helicopter.LiftDown = false;
		helicopter.LiftUp = false;
	}

	// race button is pressed
	public void RaceButtonPressed(){
		// The gear is read from which icon is active. With neither icon active, no input is set.
		if (gearDrive.activeSelf) {
			vehiclecontrols.forwardInput = 1;
		} else if (gearReverse.activeSelf) {
			// forwardInput is cleared so a drive input left from before a gear change does not
			// stay on alongside reverse.
			vehiclecontrols.forwardInput = 0;
			vehiclecontrols.reverseInput = 1;
		}
	}


	public void RaceButtonReleased(){
		vehiclecontrols.forwardInput = 0;
		vehiclecontrols.reverseInput = 0;
	}



	//  break button pressed
	public void BreakButtonPressed(){
		// Only lights the brake lamps, and only when the vehicle had a backlights child; no
		// braking input is sent from here.
		if (backlights != null) {
			backlights.SetActive (true);
		}
	}

	// break button released
	public void BreakButtonReleased(){
		if (backlights != null) {
			backlights.SetActive (false);
		}
	}

	// Nos button pressed
	public void NosButtonPressed(){
	}

	// Nos button released
	public void NosButtonReleased(){
	}



	// Steer Left
	public void LeftButtonPressed(GameObject obj){
		// Shrinks the button to 0.8 as press feedback and steers fully left; the Released handlers
		// restore scale 1 and centre the steering.
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = -1;
	}

	public void LeftButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}

	// Steer Right
	public void RightButtonPressed(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		vehiclecontrols.steerInput = 1;
	}
	public void RightButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		vehiclecontrols.steerInput = 0;
	}

	// camera switch button pressed
	public void CameraSwitchPressed(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
	}

	//camera switch button released
	public void CameraSwitchReleased(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}



	// pause button press
	public void PauseButtonClicked(GameObject obj){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			ShowAdmob.ShowAdmobInterstitial ();
		}
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		// A time scale of 0 freezes physics and scaled-time waits, including the signal blink,
		// until resume.
		Time.timeScale = 0;
		pauseDialoge.SetActive (true);
	}

	//pause button resume
	public void ResumeButtonClicked(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		// Time.timeScale persists across scene loads, so every handler that resumes or leaves the
		// game sets it back to 1.
		Time.timeScale = 1;
		pauseDialoge.SetActive (false);
	}

	// pause button restart
	public void RestartButtonClicked(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel (Application.loadedLevel);
	}

	// pause button mainmenu
	public void MainMenuClicked(GameObject obj){
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			ShowAdmob.ShowAdmobInterstitial ();
		}
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		Application.LoadLevel (0);
	}

	public void NextLevelButtonClicked(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Time.timeScale = 1;
		// Reloads the current scene; the stored levelno, which LevelManager reads, is left
		// unchanged here.
		Application.LoadLevel (Application.loadedLevel);
	}
	// objective ok btn
	public void objectiveok(){
		sound.ButtonClickSound ();
		ObjectiveDialoge.SetActive (false);
		// Starts the countdown that TimeerScript waits on.
		Constants.starttime = true;

	}

	/// <summary>
	/// Chooses tilt steering and hides the on-screen steering buttons; ButtonControl is the mirror
	/// case and shows them.
	/// </summary>
	public void TiltControl(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		Constants.starttime = true;
		Constants.tiltcontrol = true;
		controldialoge.SetActive (false);
		steercontrols.SetActive (false);
	}
	public void ButtonControl(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		sound.ButtonClickSound ();
		Constants.starttime = true;
		Constants.tiltcontrol = false;
		controldialoge.SetActive (false);
		steercontrols.SetActive (true);
	}

	public void HornBtnClick(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.HornSound ();
	}

	public void HornBtnOff(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
		sound.HornSoundoff ();
	}

	public void radiobtn(){
		sound.ButtonClickSound ();
		sound.RadioSounds ();
	}
	public void leftSignal(GameObject btn){
		// Called first so any running blink stops and isactive flips; the blink starts only when
		// that flip leaves isactive true.
		ResetSignalLights ();
		sound.ButtonClickSound ();

		if (isactive) {
			carsignals.SetActive (true);
			// Child 1 of carsignals is the lamp blinked for the left signal, and child 0 is the
			// one for the right.
			StartCoroutine (Signalactivated (carsignals.transform.GetChild (1).gameObject,leftSignalActiveBtn));
		}

	
	}

	public void rightSignal(GameObject btn){
		sound.ButtonClickSound ();
		ResetSignalLights ();
		if (isactive) {
			carsignals.SetActive (true);
			StartCoroutine (Signalactivated (carsignals.transform.GetChild (0).gameObject,rightSignalActiveBtn));

		}
		
	}

	public void ParkingSignal(GameObject btn){
		sound.ButtonClickSound ();
		ResetSignalLights ();
		if (isactive) {
			// Parking blinks the whole carsignals object: both lamps are left on inside it and the
			// parent itself is toggled, so they flash together.
			carsignals.transform.GetChild (0).gameObject.SetActive (true);
			carsignals.transform.GetChild (1).gameObject.SetActive (true);
			carsignals.SetActive (false);
			StartCoroutine (Signalactivated (carsignals.gameObject,parkingSignalActiveBtn));
		}
		
	}

	/// <summary>
	/// Stops every coroutine on this component, which ends any blink chain and also a pending
	/// SoundEnabledDelay.
	/// </summary>
	void ResetSignalLights(){
	
		StopAllCoroutines ();
		isactive = !isactive;
		carsignals.transform.GetChild (0).gameObject.SetActive (false);
		carsignals.transform.GetChild (1).gameObject.SetActive (false);
		leftSignalActiveBtn.SetActive (false);
		rightSignalActiveBtn.SetActive (false);
		parkingSignalActiveBtn.SetActive (false);

	}
	/// <summary>
	/// One blink cycle lasts 0.3 s on with a tick sound, then 0.5 s off, after which a fresh
	/// coroutine repeats it. The chain ends only through StopAllCoroutines.
	/// </summary>
	IEnumerator Signalactivated(GameObject signal, GameObject signalbtn){
		signal.SetActive (true);
		signalbtn.SetActive (true);
		sound.signalBlinkSounds ();
		yield return new WaitForSeconds (0.3f);
		signal.SetActive (false);
		signalbtn.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		StartCoroutine (Signalactivated (signal, signalbtn));
	
	}
	IEnumerator SoundEnabledDelay(){
		yield return new WaitForSeconds (20f);
		HeliSound.SetActive (true);
	}
	public void WatchVideo()
	{
		sound.ButtonClickSound ();

		// With an ad ready the player carries on: the crash dialog closes and time resumes.
		// Otherwise the level fails at once.
		if (Advertisement.IsReady())
		{
			ShowAdmob.ShowUnityAd();
			StartCoroutine (SoundEnabledDelay ());
			HeliSound.SetActive (true);
			CrashedDialoge.SetActive (false);
			Time.timeScale = 1;
		}	else {
			CrashedDialoge.SetActive (false);
			gamecond.LevelFail ();
			//Ad not ready.
		}
			
	}
	public void Cancel(){
		sound.ButtonClickSound ();
		CrashedDialoge.SetActive (false);
		gamecond.LevelFail ();
	}

	#endregion
}
