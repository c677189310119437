// Stand-ins for the vehicle and traffic assets: CarUserControl (UnityStandardAssets.Vehicles.Car),
// which drives its car from the "Vertical" and "Horizontal" axes while Active, and the traffic
// asset's TSSimpleCar, which marks itself crashed when a body faster than a walk runs into it.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

namespace UnityStandardAssets.Vehicles.Car
{
	public class CarUserControl : MonoBehaviour
	{
		public bool Active;
		public float top_speed = 20;
		public float turn_rate = 60;

		void Update()
		{
			if (!Active) return;
			GetComponent<Rigidbody>().velocity = transform.TransformDirection(Vector3.forward) * CrossPlatformInputManager.GetAxis("Vertical") * top_speed;
			transform.Rotate(0, CrossPlatformInputManager.GetAxis("Horizontal") * turn_rate * Time.deltaTime, 0);
		}
	}
}

public class TSSimpleCar : MonoBehaviour
{
	public bool crashed;

	void OnCollisionEnter(Collision other)
	{
		Rigidbody body = other.gameObject.GetComponent<Rigidbody>();
		if (body && body.velocity.magnitude > 3) crashed = true;
	}
}
