/*
 * Sets up a level when its scene starts: it shows the stored cash, and the saved levelno decides
 * how many passengers the level counts and how many parking spots to reveal. Parking spots are
 * children of parkingpos; each is switched on at random and then detached so it cannot be drawn
 * twice. passenger and lastparking are static, so they outlive scene reloads.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelManager : MonoBehaviour {

	public static int LevelTotalCoin;

	public GameObject objectivedialoge;
	public GameObject  Civilians;
	int rand;
	public GameObject  parkingpos;
	public static int passenger;
	public Text cashtext;
	public Sprite redpoint;
	public static GameObject lastparking;

	IEnumerator objectivedisappear(){
		yield return new WaitForSeconds (2);
	}

	public void SetParking(int num){
		for (int a = 0; a < num; a++) {
			// Random.Range with ints excludes its upper bound, so every current child index can
			// come up.
			rand = Random.Range (0, parkingpos.transform.childCount);

			parkingpos.transform.GetChild (rand).gameObject.SetActive (true);
			lastparking = parkingpos.transform.GetChild (rand).gameObject;
		
			// Detaching the chosen spot shrinks childCount, so later draws pick only from unused
			// spots; lastparking ends up as the last spot drawn.
			parkingpos.transform.GetChild (rand).parent = null;

		}
		
	}


	void Start () {
		// Statics survive a scene reload, so they are cleared here before the level table sets
		// them again.
		lastparking = null;
		passenger = 0;

		cashtext.text = PlayerPrefs.GetInt ("cash").ToString ();

		// Levels map to (passengers, spots) as 1→(3,1), 2–3→(5,2), 4–7→(8,3), 8–11→(11,4),
		// 12→(13,5), 13→(11,5), 14→(12,5) and 15→(13,5). Any other levelno shows no objective,
		// leaves passenger at 0 and reveals no spot.
		if (PlayerPrefs.GetInt ("levelno") == 1) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 3;
			SetParking (1);

		} else if (PlayerPrefs.GetInt ("levelno") == 2) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 5;
			SetParking (2);
		} else if (PlayerPrefs.GetInt ("levelno") == 3) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 5;
			SetParking (2);
		} else if (PlayerPrefs.GetInt ("levelno") == 4) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (3);
		} else if (PlayerPrefs.GetInt ("levelno") == 5) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (3);
		} else if (PlayerPrefs.GetInt ("levelno") == 6) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (3);
		} else if (PlayerPrefs.GetInt ("levelno") == 7) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 8;
			SetParking (3);
		} else if (PlayerPrefs.GetInt ("levelno") == 8) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (4);
		} else if (PlayerPrefs.GetInt ("levelno") == 9) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (4);
		} else if (PlayerPrefs.GetInt ("levelno") == 10) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (4);
		} else if (PlayerPrefs.GetInt ("levelno") == 11) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (4);
		} else if (PlayerPrefs.GetInt ("levelno") == 12) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 13;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 13) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 11;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 14) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 12;
			SetParking (5);
		} else if (PlayerPrefs.GetInt ("levelno") == 15) {
			objectivedialoge.SetActive (true);
			StartCoroutine (objectivedisappear ());
			passenger = 13;
			SetParking (5);
		}
		

	}

	void Update () {

	}
}
