/*
 * Runs the main menu panels and routes button presses to sounds, purchases and scene loads.
 * change_screens hides all four panels, records the current screen and shows one panel. The start
 * and settings buttons use that record to toggle their panel against the closed state. new_game
 * and continue_game each show an interstitial only while "Ad shown" is 0, then load "loadlvls";
 * new_game wipes the save first.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenu_script : MonoBehaviour {
	[HideInInspector]
	public branding_script BS;
	public DataSave DS;
	public GameObject menu_off, play_menu, shop_menu, setting_menu;
	/// <summary>
	/// Holds the last name passed to change_screens, including "none".
	/// </summary>
	private string current_scene;
	public Text money_txt;
	// Use this for initialization
	void Start () {
		// Loading before change_screens("menu") makes the money text show the stored balance.
		DS.load_game ();
		BS = GameObject.Find ("Branding").GetComponent<branding_script>();
		change_screens ("menu");
		GoogleAnalytics.Instance.LogScreen ("Main Menu");
	}

	public void change_screens(string SC)
	{
		disable_all();
		current_scene = SC;
		if (SC == "none")
		{
			menu_off.SetActive(true);
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		}
		if (SC == "menu") {
			money_txt.text = string.Empty + DS.money;
			play_menu.SetActive(true);
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		}
		if(SC == "settings")
		{
			setting_menu.SetActive(true);
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		}
		if(SC == "shop")
		{
			shop_menu.SetActive(true);
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		}
	}

	private void disable_all()
	{
		menu_off.SetActive (false);
		play_menu.SetActive (false);
		shop_menu.SetActive (false);
		setting_menu.SetActive (false);
	}

	public void start_btn()
	{
		// Pressing start while the menu is open closes it to "none"; from any other screen it
		// opens the menu.
		if (current_scene != "menu") {
				change_screens ("menu");
		} else {change_screens("none");}
	}

	public void setting_btn()
	{
		if (current_scene != "settings") {
				change_screens ("settings");
		} else {change_screens("none");}
	}

	public void more_btn()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.call_more_games();
	}

	public void back_btn()
	{
		change_screens ("none");
	}
	public void self_adv1()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		// Both self-advert buttons only play a sound and write a log line.
		Debug.Log("Self Adv");
	}
	public void self_adv2()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		Debug.Log("Self Adv2");
	}
	public void special_offer1()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		// The special and numbered offers each play the button sound and forward to the matching
		// branding_script purchase call.
		BS.buy_special_pack1 ();
	}

	public void special_offer2()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_special_pack2 ();
	}
	public void shop_btn()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		change_screens ("shop");
	}

	public void new_game()
	{
		// The ad here also sets limit_preclose, which continue_game does not; reset_saves then
		// zeroes money and every car before the level loads.
		if(PlayerPrefs.GetInt("Ad shown") == 0){PlayerPrefs.SetInt("Ad shown", 1); PlayerPrefs.SetInt("limit_preclose", 1);BS.call_admob_inter();}
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		DS.reset_saves ();
		Application.LoadLevel ("loadlvls");
	}

	public void continue_game()
	{
		if (PlayerPrefs.GetInt ("Ad shown") == 0) {
						PlayerPrefs.SetInt ("Ad shown", 1);
						BS.call_admob_inter ();
				}
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
			Application.LoadLevel ("loadlvls");
	}

	public void offer1()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_pack1 ();
	}

	public void offer2()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_pack2 ();
	}

	public void offer3()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_pack3 ();
	}

	public void offer4()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_pack4 ();
	}

	public void offer5()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("btn");
		BS.buy_pack5 ();
	}
	// Update is called once per frame
	void Update () {
	}
}
