/*
 * Chooses which child vehicle is active and hands it to the camera and to GameControl, which both
 * need it before they can work.
 */
using UnityEngine;

public class VehicleManager: MonoBehaviour {

	float rand;
	public GameObject vehiclePos;
	public GameObject levelmanager;

	public CameraController campos;
	GameObject selectedVehicle;
	public GameControl controls;
	public GameObject buspos;

	int vehiclenum;

	void Start () {
		// The stored choice is overwritten with 0 here, so play always starts with child 0. The
		// Player tag is the one characterMovement's raycast checks for.
		PlayerPrefs.SetInt ("vehicle", 0);
		vehiclenum = PlayerPrefs.GetInt ("vehicle");
		selectedVehicle = transform.GetChild (PlayerPrefs.GetInt ("vehicle")).gameObject;
		selectedVehicle.SetActive (true);
		selectedVehicle.tag = "Player";
		selectedVehicle.SetActive(true);
		campos.SetDefaultCam (selectedVehicle);
		controls.setDefaultControls (selectedVehicle);

	}

	// Update is called once per frame
	void Update () {
	}


	// Next vehicle
	public void NextVehicle(){
		selectedVehicle.SetActive (false);
		// The choice wraps round, so with three children the order is 0, 1, 2, 0. The previous
		// vehicle is switched off but keeps its Player tag.
		if (vehiclenum < transform.childCount-1) {
			vehiclenum++;
		} else {
			vehiclenum = 0;
		}
		selectedVehicle = transform.GetChild (vehiclenum).gameObject;
		selectedVehicle.SetActive (true);
		selectedVehicle.tag = "Player";

		campos.SetDefaultCam (selectedVehicle);
		controls.setDefaultControls (selectedVehicle);

	}

}
