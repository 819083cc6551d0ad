using UnityEngine;
using UnityEngine.UI;

//This script is for logic of the working of speedometer of the vehicle....
public class SpeedoMeterWorking : MonoBehaviour {

	public Image needleSprite; // this is a graphical image on the screen....

    private float kph;

    public Text sppedText;
    private int speed;

	void Start () { //Before First Frame Update 

	
	}
	

	void Update ()  //Per Frame Update
    {
        // Needs a Rigidbody here. 10 m/s × 3.6 gives 36 km/h, and the needle turns 1 degree
        // clockwise per km/h.
        kph = GetComponent<Rigidbody>().velocity.magnitude * 3.6f;//calculating kilometers per hour speed


		//now needle rotation....
        needleSprite.rectTransform.localRotation =  Quaternion.Euler(0, 0, -kph); //as kph increases needle moves clockwise
		
		//to get the text of the km on needle as per its increament or decreament....
		speed = (int)kph;
		// The int cast truncates, so 35.9 shows as "35".
		sppedText.text = speed.ToString();

	}

}
