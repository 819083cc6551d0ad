using UnityEngine;

public class HelicopterController : MonoBehaviour {

	public bool LiftUp;
	public bool LiftDown;
	public float liftSpeed = 2f;

	void Start () {

	}

	// raises or lowers the vehicle while lift up or down is set
	void Update () {
		if (LiftUp) {
			transform.position = transform.position + Vector3.up * liftSpeed * Time.deltaTime;
		} else if (LiftDown) {
			transform.position = transform.position - Vector3.up * liftSpeed * Time.deltaTime;
		}
	}
}
