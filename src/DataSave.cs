/*
 * Holds the player's money and nine per-car integers in public fields and mirrors them to
 * PlayerPrefs under the keys "money" and "car1" to "car9". load_game copies stored values into the
 * fields, save_game writes the fields and then reloads them, and reset_saves writes zeros before
 * reloading. Other scripts change the fields directly, so a change lasts only once save_game
 * writes it.
 */
using UnityEngine;

public class DataSave : MonoBehaviour {
	public int money;
	public int car1;
	public int car2;
	public int car3;
	public int car4;
	public int car5;
	public int car6;
	public int car7;
	public int car8;
	public int car9;
	// Use this for initialization
	void Start () {
	}

	public void load_game()
	{
		// GetInt returns 0 for a missing key, so this branch writes 0 only when money is absent or
		// already 0, and a stored balance is left untouched.
		if (PlayerPrefs.GetInt ("money") != 0) 
		{} else 
		{
			PlayerPrefs.SetInt("money", 0);

		}
		money = PlayerPrefs.GetInt ("money");
		car1 = PlayerPrefs.GetInt ("car1");
		car2 = PlayerPrefs.GetInt ("car2");
		car3 = PlayerPrefs.GetInt ("car3");
		car4 = PlayerPrefs.GetInt ("car4");
		car5 = PlayerPrefs.GetInt ("car5");
		car6 = PlayerPrefs.GetInt ("car6");
		car7 = PlayerPrefs.GetInt ("car7");
		car8 = PlayerPrefs.GetInt ("car8");
		car9 = PlayerPrefs.GetInt ("car9");
	}

	public void save_game()
	{
		PlayerPrefs.SetInt ("money", money);
		PlayerPrefs.SetInt ("car1", car1);
		PlayerPrefs.SetInt ("car2", car2);
		PlayerPrefs.SetInt ("car3", car3);
		PlayerPrefs.SetInt ("car4", car4);
		PlayerPrefs.SetInt ("car5", car5);
		PlayerPrefs.SetInt ("car6", car6);
		PlayerPrefs.SetInt ("car7", car7);
		PlayerPrefs.SetInt ("car8", car8);
		PlayerPrefs.SetInt ("car9", car9);
		// Reading back keeps the fields identical to what PlayerPrefs now holds.
		load_game ();
	}

	/// <summary>
	/// Zeroes money and every car flag, then reads them back, so a later save_game keeps the reset.
	/// </summary>
	public void reset_saves()
	{
		PlayerPrefs.SetInt ("money", 0);
		money = PlayerPrefs.GetInt ("money");
		PlayerPrefs.SetInt ("car1", 0);
		PlayerPrefs.SetInt ("car2", 0);
		PlayerPrefs.SetInt ("car3", 0);
		PlayerPrefs.SetInt ("car4", 0);
		PlayerPrefs.SetInt ("car5", 0);
		PlayerPrefs.SetInt ("car6", 0);
		PlayerPrefs.SetInt ("car7", 0);
		PlayerPrefs.SetInt ("car8", 0);
		PlayerPrefs.SetInt ("car9", 0);
		load_game ();
	}

	// Update is called once per frame
	void Update () {
	}
}
