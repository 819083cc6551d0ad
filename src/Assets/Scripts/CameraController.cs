using UnityEngine;

public class CameraController : MonoBehaviour {

	public float rotateSpeed = 30f;
	GameObject rotateAround;
	SmoothFollow1 follow;
	float angle;

	void Start () {

	}

	// the follow camera looks at the vehicle
	public void SetDefaultCam(GameObject vehicle){
		GetComponent<SmoothFollow1> ().target = vehicle.transform;
	}

	// the camera circles round obj from now on
	public void RotateCam(GameObject obj){
		follow = GetComponent<SmoothFollow1> ();
		follow.enabled = false;
		rotateAround = obj;
	}

	void Update () {
		if (rotateAround != null) {
			angle += rotateSpeed * Time.deltaTime;
			transform.position = rotateAround.transform.position + Quaternion.Euler (0, angle, 0) * Vector3.forward * follow.distance + Vector3.up * follow.height;
			transform.LookAt (rotateAround.transform);
		}
	}
}
