/*
 * Blinks a three-part parking marker for as long as its object stays active.
 */
using UnityEngine;
using System.Collections;

public class ParkingAnimScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (animate ());
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	IEnumerator animate(){

		// One cycle is four 0.5 s frames that hide child 0, then child 1, then child 2, then child
		// 1 again, with the other two shown each time. A fresh copy of the coroutine then repeats
		// it. The marker needs at least three children.
		transform.GetChild (0).gameObject.SetActive (false);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (true);
		transform.GetChild (2).gameObject.SetActive (false);
		yield return new WaitForSeconds (0.5f);
		transform.GetChild (0).gameObject.SetActive (true);
		transform.GetChild (1).gameObject.SetActive (false);
		transform.GetChild (2).gameObject.SetActive (true);
		yield return new WaitForSeconds (0.5f);


		StartCoroutine (animate ());
	
	}
}
