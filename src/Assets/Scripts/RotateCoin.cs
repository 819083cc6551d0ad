using UnityEngine;

public class RotateCoin : MonoBehaviour {

	public float rotationvalue;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Scaled by timeScale so coins stop while paused. The rotation is per frame, not per
		// second.
		transform.Rotate (new Vector3 (0, 0, rotationvalue * Time.timeScale));
	}
}
