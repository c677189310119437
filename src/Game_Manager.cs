/*
 * Switches the player between walking and driving, tracks health and opens the death menu.
 * switch_to_driving finds the nearest enterable car within 7 units, swaps a traffic car for a
 * drivable one if needed, hides the player and gives the car's camera point to the camera pivot.
 * switch_to_walking reverses this at the car's exit point. Both share closest_car and state, so
 * leaving acts on the car entered last. hit_player and refill_health change health, and Update
 * draws it on the bar.
 */
using UnityEngine;

public class Game_Manager : MonoBehaviour {
	/// <summary>
	/// Holds "walking" or "driving"; switch_to_walking acts only in "driving", and
	/// switch_to_driving searches for a car only in "walking".
	/// </summary>
	public string state = "walking";
	public GameObject closest_car;
	private float dist;
	public Cam_pivot_script CPS;
	public DataSave DS;
	public GameObject[] cars;
	public GameObject[] Tcars;
	public GameObject Player;
	public GameObject walking_controls;
	public GameObject driving_scontrols;
	public Transform health_bar;
	public int health = 100;
	public GameObject health_btn;
	public AudioSource AS;
	public AudioClip hit_p;
	public AudioClip miss_p;
	public GameObject siren_btn;
	public Gameplay_menu_control GMC;
	private bool dead;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1.0f;
		GoogleAnalytics.Instance.LogScreen ("Gameplay Screen");
		// The death flags are cleared at every scene start, and kill_player sets them again.
		PlayerPrefs.SetInt("dead", 0);
		PlayerPrefs.SetInt("drown", 0);
		health_btn.SetActive (false);
	}

	public void switch_to_driving()
	{
		if (state == "walking") {
			cars = GameObject.FindGameObjectsWithTag ("CAR");
			Tcars = GameObject.FindGameObjectsWithTag ("TrafficCar");
			dist = 0;
			foreach(GameObject car in cars)
			{
				float _dist1 = Vector3.Distance (car.transform.position, Player.transform.position);
				// A dist of 0 means no candidate yet, so the first car always wins; dist is
				// cleared before each search.
				if(dist == 0 || dist > _dist1)
				{
					dist = _dist1;
					closest_car = car;
				}
			}
			foreach(GameObject Tcar in Tcars)
			{
				float _dist1 = Vector3.Distance (Tcar.transform.position, Player.transform.position);
				// Pedestrians share the TrafficCar tag; only a car with a Car_switcher can be entered.
				if((dist == 0 || dist > _dist1) && Tcar.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>())
				{
					dist = _dist1;
					closest_car = Tcar;
				}
			}
		}
		// Cars farther than 7 units cannot be entered; the check uses the distance of the nearest
		// candidate found above.
		if (dist > 7) {
			Debug.Log("TOO FAR");
		} else {
			// A crashed traffic car cannot be taken: the abort sound plays and nothing else
			// changes.
			if(closest_car.GetComponent<TSSimpleCar>() && closest_car.GetComponent<TSSimpleCar>().crashed){GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission"); return;}
			// A traffic car is swapped for a drivable one, then the nearest CAR is searched again.
			if(closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().fromAI){siren_btn.SetActive(false)
					; closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().change_cars();
				cars = GameObject.FindGameObjectsWithTag ("CAR");
				dist = 0;
				foreach(GameObject car in cars)
				{
					float _dist1 = Vector3.Distance (car.transform.position, Player.transform.position);
					if(dist == 0 || dist > _dist1)
					{
						dist = _dist1;
						closest_car = car;
					}
				}
			}
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("enter_car");
			state = "driving";
			walking_controls.SetActive(false);
			driving_scontrols.SetActive(true);
			Player.SetActive(false);
			Debug.Log(closest_car.transform.name);
			closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().activate_car_drive();
			closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().CUC.Active = true;
			CPS.add_to_list(closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().campoint);
			CPS.look_for_new_cam();
		}
	}

	public void switch_to_walking(bool ignore_speed)
	{
		if (state == "driving") {
			// Leaving is refused above a speed of 2 unless ignore_speed is true.
			if(closest_car.GetComponent<Rigidbody>().velocity.magnitude > 2 && !ignore_speed){return;}
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("exit_car");
			state = "walking";
			dist = 0;
			closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().shut_down_car();
			Player.transform.position = closest_car.GetComponent<UnityStandardAssets.Vehicles.Car.Car_switcher>().exit_tr.position;
			walking_controls.SetActive(true);
			driving_scontrols.SetActive(false);
			Player.SetActive(true);
			CPS.look_for_new_cam();
		}
	}

	public void refill_health()
	{
		// A refill costs 50 money, which is saved at once, and sets health to 160, above the
		// starting 100.
		if (DS.money >= 50) {
			DS.money-=50;
			DS.save_game();
			health = 160;
			health_btn.SetActive(false);
		} 
	}

	public void hit_player()
	{
		AS.PlayOneShot(hit_p);
		// Health drops by 10 while it is above 0, and death comes only on the hit after it reaches
		// 0: from 100, ten hits leave 0 and the eleventh kills.
		if (health > 0) {
			health -= 10;
		} else {
			dead = true;
			health = 0;
			kill_player("else");
		}
	}

	public void kill_player(string method)
	{
		// A time scale of 0.01 slows the game almost to a stop rather than freezing it.
		Time.timeScale = 0.01f;
		if (method == "drown") {
			PlayerPrefs.SetInt("dead", 1);
			PlayerPrefs.SetInt("drown", 1);
			GMC.change_menu("dead");
		} else {
			PlayerPrefs.SetInt("dead", 1);
			PlayerPrefs.SetInt("drown", 0);
			if(state == "walking"){Player.GetComponent<Player_Movement>().die();}
			GMC.change_menu("dead");
		}
	}

	public void miss_player()
	{
		AS.PlayOneShot(miss_p);
	}

	// Update is called once per frame
	void Update () {
		// The bar is shifted left by the shortfall from 160: at 160 it sits at 0, and at 100 it
		// sits at -60.
		health_bar.localPosition = new Vector3(health - 160,0,0);
		if (health < 60) {
				// Once shown, the button is hidden again only by refill_health.
				health_btn.SetActive(true);
		}
	}
}
