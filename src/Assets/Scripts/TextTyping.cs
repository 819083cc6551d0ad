/*
 * Types a string into a Text element, one character every textSpeed seconds.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class TextTyping : MonoBehaviour {

	public Text text;
	public float textSpeed;
	string w = "this is test script.sjkhskjdgajksgdakjgdajkgdjkagdkjagdkagdkjjgakjgkaj";
	int count = 0;

	char[] line;
	// Use this for initialization
	void Start () {
	
	}
	
	void Update () {
	}
	public void StartTyping(string s){
		// Stopping first lets a new string replace one still being typed; for "ab" at 0.1 s, "a"
		// appears at 0.1 s, "ab" at 0.2 s, and the chain ends at 0.3 s.
		StopAllCoroutines ();
		count = 0;
		text.text = "";
		line = s.ToCharArray ();
		StartCoroutine (startType (line));
	}
	IEnumerator startType(char[] s){
		yield return new WaitForSeconds (textSpeed);
		if (count < s.Length) {
			text.text += s [count];
			count++;
			StartCoroutine (startType (s));
		} else {
			StopAllCoroutines ();
		}
	}
}
