/*
 * Counts a level down from 9:59 while Constants.starttime is set, and shows the time as 0M : SS.
 */
using UnityEngine;
using UnityEngine.UI;

public class TimeerScript : MonoBehaviour {

	public int min;
	public float sec;
	public GameObject time;
	public GameCompleteScript gamecond;
	public GameObject controls;
	void Start () {
		settime ();
	}

	void settime(){
		min = 9;
		sec = 59f;
	}
	void Update () {
		if (Constants.starttime) {
			sec = sec - Time.deltaTime;
			// At 0:00 the controls are hidden and GameCompleteScript's fail coroutine starts.
			if (min == 0 && (int)sec == 0) {
				controls.SetActive (false);
				StartCoroutine (gamecond.gameFail ());
			}

			// When the whole seconds reach 0 with minutes left, a minute is taken off and the
			// seconds restart at 59.
			if ((int)sec == 0) {
				if (min - 1 < 0) {
				
				} else {
					min--;
					sec = 59;
				}
			}
			if ((int)sec < 10) {
				// The leading 0 assumes minutes have one digit, which holds because min starts at
				// 9.
				time.GetComponent<Text> ().text = "0" + min + " : 0" + (int)sec;
			} else {
				time.GetComponent<Text> ().text = "0" + min + " : " + (int)sec;
			}

		}
	}
}
