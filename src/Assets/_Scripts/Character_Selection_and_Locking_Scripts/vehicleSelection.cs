using UnityEngine;
using UnityEngine.UI;

// this is the script for the character selection screen.....
public class vehicleSelection : MonoBehaviour
{
    // clarifying the variables....
    public GameObject vehiclelock;
    public GameObject lockedDialoge;
    public GameObject vehicle;
    public Text cashtext;
    public Text vehicleprice;
    public GameObject Buybtn;
    private int vehiclecount;
    public int[] vehicleprices;
    public SoundManager sound;

    void Start()
    {
		ShowAdmob.ShowAdmobInterstitial ();
        // Every visit resets the choice to vehicle 0 and unlocks it. vehiclecount also starts at
        // 0, so child 0 should be the one active in the scene.
        PlayerPrefs.SetInt("vehicle", 0); // setting up vehiclecount to [0]
        PlayerPrefs.SetInt("vehicle0lock", 1); //initializing first vehicle as unlocked
        setcash();
        SetLock();
    }

    void setcash()
    {
        //using the function to set up the player's coins...
        cashtext.text = PlayerPrefs.GetInt("cash", 0).ToString();

    }

    /// <summary>
    /// Lock UI follows whichever child is active. Key "vehicle{a}lock" equal to 1 means unlocked; a
    /// missing key reads 0, which is locked.
    /// </summary>
    void SetLock()
    {
        for (int a = 0; a < vehicle.transform.childCount; a++)
        {
            // setting up the vehicle locks....

            if (vehicle.transform.GetChild(a).gameObject.activeSelf) // activating it...
            {
                if (PlayerPrefs.GetInt("vehicle" + a + "lock") == 1) // if its true then further going in...
                {
                    Buybtn.SetActive(false);
                    vehiclelock.SetActive(false);
                }
                else
                {
                    Buybtn.SetActive(true);
                    vehiclelock.SetActive(true);
                    // vehicleprices needs one entry per child of vehicle.
                    vehicleprice.text = vehicleprices[vehiclecount].ToString();
                }
            }
        }
    }
    public void Locked(GameObject obj)
    {
        // 0.8 is the pressed size; ButtonReleased restores 1.
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f); //setting scaling of the vehicle body
        lockedDialoge.transform.GetChild(0).gameObject.SetActive(true); //Displaying a dialog box
    }

    public void lockedOKBtn(GameObject obj)
    {
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f); //setting scaling of the vehicle body
        //setting buttons of the dialog box....
        lockedDialoge.GetComponent<Image>().enabled = false;
        lockedDialoge.transform.GetChild(0).gameObject.SetActive(false);
    }

    //function to buy the vehicle after collecting amount of coins.....
    public void BuyBtn(GameObject obj)
    {
        sound.ButtonClickSound();
        // A missing "cash" key reads 0. With cash 500 and price 300, 200 is left and the vehicle
        // unlocks.
        if (PlayerPrefs.GetInt("cash") >= vehicleprices[vehiclecount])
        {
            PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") - vehicleprices[vehiclecount]);
            PlayerPrefs.SetInt("vehicle" + vehiclecount + "lock", 1);
            //setting buttons.....
            setcash();
            SetLock();
        }
    }

    void Update()
    {

    }

    //function to change color of button when released.....
    public void ButtonReleased(GameObject btn)
    {
        btn.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    //function to switch arrow to next vehicle ...
    public void NextVehicle(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(false); //setting the vehicle at 0....
        // Wraps forward: with 4 children, index 3 goes back to 0.
        if (vehiclecount + 1 <= vehicle.transform.childCount - 1) //if not children then moving to the next...
        {
            vehiclecount++;
        }
        else vehiclecount = 0; //if there is no children then set it to 0....
        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(true); //activating the vehicle
        PlayerPrefs.SetInt("vehicle", vehiclecount);
        SetLock();
    }

    //function ot move to the previous vehicle....
    public void PrevVehicle(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(false);
        if (vehiclecount - 1 >= 0) // if there are many children than going back for viewing each one of them...
        {
            vehiclecount--;
        }
        else vehiclecount = vehicle.transform.childCount - 1;
        vehicle.transform.GetChild(vehiclecount).gameObject.SetActive(true);
        PlayerPrefs.SetInt("vehicle", vehiclecount);
        SetLock();
    }

    //function to switch to the level after clicking the LEVEL button....
    public void Play(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // since character has been selected and the next scene is Level lock Screen so going further...
        if (!vehiclelock.activeSelf)
        {
			// Goes to the next scene by build index, and only while the lock icon is hidden.
			Application.LoadLevel(Application.loadedLevel + 1);
        }
    }

    //function to allow user to go back to the previous screen....
    public void Back(GameObject obj)
    {
        sound.ButtonClickSound();
        obj.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        // Returns to the previous scene by build index.
        Application.LoadLevel(Application.loadedLevel - 1); // moving to the previous scene
    }
}
