/*
 * Runs the level-select screen: lock overlays cover the levels past the highest unlocked one.
 * Choosing a level stores levelno, shows a loading bar and loads the next scene once the bar is
 * full.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelSelectionScript : MonoBehaviour {

	public GameObject levelsLock;
	public SoundManager sound;
	public GameObject lockDialog;
	public GameObject loading;
	public Image loadingbar;

	void Start () {
		SetLock ();
		ShowAdmob.showCharboostInterstitial ();

	}

	void SetLock(){
		
		if (!PlayerPrefs.HasKey ("unlocklevelno")) {
			PlayerPrefs.SetInt ("unlocklevelno", 1);
		}
		// Children from index unlocklevelno onward get their lock shown; with unlocklevelno 3,
		// children 0–2 keep their scene state and children 3 and up are locked.
		for (int a = PlayerPrefs.GetInt ("unlocklevelno"); a < levelsLock.transform.childCount; a++) {
			levelsLock.transform.GetChild (a).gameObject.SetActive (true);
		}
	}

	public void LevelSelect(int levelnum){
		sound.ButtonClickSound ();
		PlayerPrefs.SetInt ("levelno", levelnum);
		loading.SetActive (true);
		StartCoroutine (loadlevel ());
		ShowAdmob.HideBanner ();
	}

	public void LockClicked(){
		sound.ButtonClickSound ();
	}

	public void LockDialogeOkBtn(GameObject obj){
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		lockDialog.SetActive (false);
	}

	/// <summary>
	/// An overload that takes a button and serves as a click handler; Unity's startup message is
	/// the parameterless Start.
	/// </summary>
	public void Start(GameObject obj){
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
	}

	IEnumerator loadlevel(){
		yield return new WaitForSeconds (0.02f);
		// Adds 0.01 every 0.02 s through a chained coroutine; fillAmount is clamped to 1, so the
		// exact comparison is met after about 100 steps, roughly two seconds.
		if (loadingbar.fillAmount != 1) {
			loadingbar.fillAmount += 0.01f;
			StartCoroutine (loadlevel ());
		} else {
			StopAllCoroutines ();
			Application.LoadLevel (Application.loadedLevel + 1);
		}


	}

	public void BackClicked(GameObject obj){
		sound.ButtonClickSound ();
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		Application.LoadLevel (Application.loadedLevel - 1);
	}

	public void ButtonReleased(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}
}
