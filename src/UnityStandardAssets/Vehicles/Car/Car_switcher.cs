using UnityEngine;

namespace UnityStandardAssets.Vehicles.Car
{
	/// <summary>
	/// On every car. A traffic car (fromAI) is swapped for its drivable twin; a drivable car turns
	/// its camera point on while driven.
	/// </summary>
	public class Car_switcher : MonoBehaviour
	{
		public bool fromAI;
		public GameObject drivable_twin;
		public CarUserControl CUC;
		public GameObject campoint;
		public Transform exit_tr;

		public void change_cars()
		{
			drivable_twin.transform.position = transform.position;
			drivable_twin.transform.rotation = transform.rotation;
			drivable_twin.SetActive(true);
			gameObject.SetActive(false);
		}

		public void activate_car_drive()
		{
			campoint.SetActive(true);
		}

		public void shut_down_car()
		{
			CUC.Active = false;
			campoint.SetActive(false);
		}
	}
}
