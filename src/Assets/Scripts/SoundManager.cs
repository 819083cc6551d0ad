/*
 * Plays the game's audio on two sources. source1 carries the radio track. source2 plays the click,
 * signal, cheer and crash effects as one-shots that can overlap, and plays the horn as its main
 * clip so it can be stopped.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour {

	public AudioSource source1;
	public AudioSource source2;
	
	public AudioClip buttonclick;
	public AudioClip HornSoundclip;
	public AudioClip hurrahSound;
	public AudioClip signalClip;
	public AudioClip crashclip;
	public AudioClip[] radiosounds;

	int count;

	void Start () {
	
	}


	void Update () {
	
	}

	public void ButtonClickSound(){
		source2.PlayOneShot (buttonclick);
	}

	public void HornSound(){
		source2.clip = HornSoundclip;
		source2.Play ();
	}

	public void HornSoundoff(){
		source2.clip = HornSoundclip;
		source2.Stop ();
	}

	public void signalBlinkSounds(){
		source2.PlayOneShot (signalClip);
	}

	public void RadioSounds(){
		// Steps through radiosounds; after the last track, one call only resets count to 0 and
		// plays nothing, so the next call starts the first track again.
		if (count < radiosounds.Length) {
			source1.clip = radiosounds [count];
			source1.Play ();
			count++;

		} else {
			count = 0;
		}
	}

	public void ChildHurrah(){
		source2.PlayOneShot (hurrahSound);
	}

	public void CrashSound(){

		source2.PlayOneShot (crashclip);
	
	}
}
