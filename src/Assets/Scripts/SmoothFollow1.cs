/*
 * A chase camera that eases behind the target's heading at a set distance and height, and moves
 * target through cameraSwitchView each time CamBtn is pressed.
 */
using UnityEngine;

public class SmoothFollow1 : MonoBehaviour {
	public Transform target;
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	public bool cameraSwitch;
	private GameObject vehicle;
	public Transform[] cameraSwitchView;
	private int Switch;



	void Start () {

	}


	/// <summary>
	/// Only raises a flag; Update makes the switch on its next frame.
	/// </summary>
	public void CamBtn () {
		cameraSwitch= true;
	}

	
	void Update () {


		if (target) {

			if (cameraSwitch) {
				cameraSwitch = false;
				// Switch starts at 0, so the first press moves to entry 1; with three views the
				// order runs 1, 2, 0, 1.
				Switch++;
			
				if (Switch > cameraSwitchView.Length-1) {
					Switch = 0;
					target = cameraSwitchView [Switch].transform;
				} else {
					target = cameraSwitchView [Switch].transform;
				}

			}

			var wantedRotationAngle = target.eulerAngles.y;
			var wantedHeight = target.position.y + height;
				
			var currentRotationAngle = transform.eulerAngles.y;
			var currentHeight = transform.position.y;
				
			


			// Each frame closes a fraction rotationDamping·Δt or heightDamping·Δt of the remaining
			// gap; with damping 3 at 60 fps that is 5% per frame.
			currentRotationAngle = Mathf.LerpAngle (currentRotationAngle, wantedRotationAngle, rotationDamping * Time.deltaTime);
				
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
				
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
				
			var pos = target.position;
				// The camera sits distance units behind the target along the smoothed yaw, and
				// only its height comes from the smoothed value.
				pos -= currentRotation * Vector3.forward * distance;
				pos.y = currentHeight;
				transform.position = pos;
					
				transform.LookAt (target);

		}

	}
}
