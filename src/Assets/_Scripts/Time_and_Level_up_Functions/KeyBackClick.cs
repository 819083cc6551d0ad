using UnityEngine;

//Script for showing the exit dialog on the back key.....
public class KeyBackClick : MonoBehaviour
{
    private ShowAdmob obj;
    public GameObject exit;
	// Use this for initialization
	void Start ()
	 {
	
	}
	
	// Update is called once per frame
	void Update () 
	 {
        // Android's back key arrives as KeyCode.Escape. It only opens the exit dialog; quitting
        // waits for "yes".
        if (Application.platform == RuntimePlatform.Android)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            { // case scene back button
                exit.SetActive(true);
            }
        }
	}
    /// <summary>
    /// The same script sits on both dialog buttons, and the GameObject name picks the action. It
    /// needs a collider and acts only on Android.
    /// </summary>
    void OnMouseDown()
    {
        if (Application.platform == RuntimePlatform.Android)
        {

            //this script is attached in two buttons
            if (gameObject.name.Equals("yes")) //if you press yes button of dialog box this function runs
            {
                
                Application.Quit();
            }

            if (gameObject.name.Equals("no"))//if you press no button of dialog box this function runs
            {
                //Just the close the ald dialog box.....
                exit.SetActive(false);
            }
        }
    }
}
