/*
 * Runs the in-game overlays (pause, headquarters, garage and death) and the scene changes for
 * respawn and shop. change_menu hides every panel, then applies the named screen by setting the
 * time scale, the camera object and the "Screen" PlayerPrefs value. Update reloads the saved money
 * every frame for the money text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Gameplay_menu_control : MonoBehaviour {
	public GameObject pause_s;
	public GameObject headquarters_s;
	public GameObject garage_s;
	public GameObject dead_sc;
	public GameObject camera_ob;
	public Text money_txt;
	public DataSave DS;
	public int money;
	public int player_health;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("Screen", 1);
	}

	public void change_menu(string sc)
	{
		// Because every panel is hidden first, an unrecognized name simply closes them all.
		deactivate_all ();
		IAS_Manager.Instance.ResetBackscreenBanners ();

		if(sc == "none")
		{
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
			PlayerPrefs.SetInt ("Screen", 1);
			Time.timeScale = 1;
			camera_ob.SetActive(true);
		}
		
		if (sc == "respawn") {
			Time.timeScale = 1;

			// Every third respawn shows an interstitial and restarts the count: a stored 2 becomes
			// 3, the ad is requested, and the value is set back to 0.
			PlayerPrefs.SetInt ("respawn", PlayerPrefs.GetInt ("respawn") + 1);
			if (PlayerPrefs.GetInt ("respawn") >= 3) {
				PlayerPrefs.SetInt ("respawn",0);
				GameObject.Find ("Branding").GetComponent<branding_script> ().call_admob_inter();
				PlayerPrefs.SetInt ("limit_preclose", 1);
			} 
			Application.LoadLevel("Loadlvls");
		}
		if (sc == "pause") {
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
			pause_s.SetActive(true);
			PlayerPrefs.SetInt ("Screen", 2);
			camera_ob.SetActive(false);
			Time.timeScale = 0;
		}

		if (sc == "home") {
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
			headquarters_s.SetActive(true);
			PlayerPrefs.SetInt ("Screen", 2);
			camera_ob.SetActive(false);
			Time.timeScale = 0;
		}

		if (sc == "shop") {
			camera_ob.SetActive(true);
			Time.timeScale = 1;
			Application.LoadLevel("Menu");
				} 

		if (sc == "garage") {
			PlayerPrefs.SetInt ("Screen", 2);
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
			garage_s.SetActive(true);
			camera_ob.SetActive(false);
			Time.timeScale = 0;
		}

		// The time scale is left as kill_player set it.
		if (sc == "dead") {
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
			dead_sc.SetActive(true);
		}

	}

	public void deactivate_all()
	{
		pause_s.SetActive (false);
		headquarters_s.SetActive (false);
		garage_s.SetActive (false);
		dead_sc.SetActive (false);
	}

	public void more_games()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		GameObject.Find ("Branding").GetComponent<branding_script> ().call_more_games();
	}
	
	// Update is called once per frame
	void Update () {
		// This reads PlayerPrefs every frame, so a change to DS fields that is not saved is
		// replaced on the next frame.
		DS.load_game ();
		money = DS.money;
		money_txt.text = string.Empty + money;
	}
}
