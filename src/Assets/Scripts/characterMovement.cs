/*
 * Walks a passenger toward the object tagged door and boards them when a short forward ray touches
 * the Player vehicle.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityChan;

public class characterMovement : MonoBehaviour {

	GameObject door;
	bool done;
	public GameObject dollar;
	public Text cashtext;

	RaycastHit hit;

	SoundManager sound;
	void Start () {
		sound = GameObject.Find ("SoundManager").GetComponent<SoundManager> ();
	}
	
	// Update is called once per frame
	void Update () {
		door = GameObject.FindGameObjectWithTag ("door");
		// Moves 0.06 units per frame, not per second, so walking speed follows the frame rate.
		transform.position = Vector3.MoveTowards(transform.position,door.transform.position, 0.06F);

		// On boarding, the passenger cheers once, is switched off so Update stops, is counted,
		// replays the dollar animation if it is idle, and adds 500 to the saved cash.
		if (Physics.Raycast (transform.position, transform.forward, out hit, 1)) {
			if (hit.transform.tag == "Player") {
				if (!done) {
					done = true;
					sound.ChildHurrah ();
				}
				gameObject.SetActive (false);
				checkparking.passengerloadcount++;

				if(!dollar.GetComponent<Animation>().isPlaying){
					dollar.GetComponent<Animation>().Play();
				}
				PlayerPrefs.SetInt ("cash", PlayerPrefs.GetInt ("cash") + 500 );
				cashtext.text = PlayerPrefs.GetInt ("cash").ToString ();
			}
		}
	}
}
