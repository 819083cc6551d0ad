using UnityEngine;
using System.Collections;

public class GameCompleteScript : MonoBehaviour {

	public GameObject levelCompleteDialoge;
	public GameObject levelFailDialoge;
	public GameObject CrashedDialoge;
	public GameObject controls;

	void Start () {

	}

	// level done: the next level is unlocked and Next Level plays it
	public void LevelComplete(){
		levelCompleteDialoge.SetActive (true);
		Constants.starttime = false;
		controls.SetActive (false);
		int levelno = PlayerPrefs.GetInt ("levelno");
		if (PlayerPrefs.GetInt ("unlocklevelno") <= levelno) {
			PlayerPrefs.SetInt ("unlocklevelno", levelno + 1);
		}
		PlayerPrefs.SetInt ("levelno", levelno + 1);
	}

	public void LevelFail(){
		levelFailDialoge.SetActive (true);
		Constants.starttime = false;
		controls.SetActive (false);
	}

	// GameControl.WatchVideo sets the time going again
	public void Crashed(){
		CrashedDialoge.SetActive (true);
		Time.timeScale = 0;
	}

	// the time is up
	public IEnumerator gameFail(){
		Constants.starttime = false;
		yield return new WaitForSeconds (1f);
		LevelFail ();
	}
}
