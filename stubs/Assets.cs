// Stand-ins for the asset packages that the scripts use: EVP (vehicle input and a plain drive), SWS (navMove),
// and the namespaces DG.Tweening and UnityStandardAssets.Vehicles.Car, which the scripts name and call nothing of.
using UnityEngine;

namespace EVP
{
	// Moves its vehicle along its forward at topSpeed × (forwardInput − reverseInput) and turns it by steerInput.
	public class VehicleStandardInput : MonoBehaviour {
		public float forwardInput, reverseInput, steerInput;
		public float topSpeed = 10;
		public float turnSpeed = 60;

		void Update () {
			Vector3 velocity = transform.forward * topSpeed * (forwardInput - reverseInput);
			transform.position = transform.position + velocity * Time.deltaTime;
			transform.Rotate (0, steerInput * turnSpeed * Time.deltaTime, 0);
			Rigidbody body = GetComponent<Rigidbody> ();
			if (body != null) {
				body.velocity = velocity;
			}
		}
	}
}

namespace SWS
{
	public class navMove : MonoBehaviour {
		public void ChangeSpeed (float value) {
			GetComponent<NavMeshAgent> ().speed = value;
		}
	}
}

namespace DG.Tweening
{
	// A namespace lives only through a type in it.
	internal class Placeholder {
	}
}

namespace UnityStandardAssets.Vehicles.Car
{
	internal class Placeholder {
	}
}
