/*
 * Handles the main-menu buttons: each shrinks its button to 0.8 and plays a click, then either
 * loads scene index 1 or opens a store page through Application.OpenURL. Start initialises the ad
 * services when the menu loads.
 */
using UnityEngine;

public class MainMenuScipt : MonoBehaviour {

	public SoundManager sound;
	public GameObject splash;

	void Start () {
		ShowAdmob.InitializeAllAds ();
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void buttonUnPress(GameObject obj){
		obj.transform.localScale = new Vector3(1f, 1f, 1f);
	}

	public void PlayClicked(GameObject obj){
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
		sound.ButtonClickSound ();
		Application.LoadLevel (1);
	}

	public void MoreApps(GameObject obj){
		
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

		sound.ButtonClickSound ();

		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void feedBack(GameObject obj){
		
		obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);

		sound.ButtonClickSound ();

		Application.OpenURL("market://details?id=com.examplestudio.FlyingCityBusSimulator");

	}
}
