/*
 * Shows a mission offer window and passes an accepted offer to Mission_selector. show_mission
 * fills in the sprite, description and reward and stores the offer's values. accept_mission copies
 * those values into MS and calls its accept_mission, while deny_mission and hide_msg only close
 * the window.
 */
using UnityEngine;
using UnityEngine.UI;

public class MissionControl : MonoBehaviour {
	public Image Mission_type;
	public Sprite mission_type1;
	public Sprite mission_type2;
	public Sprite mission_type3;
	public Sprite mission_type4;
	public Text reward_t;
	public GameObject window_s;
	public GameObject des_s;
	public GameObject enter_s;
	public GameObject deny_s;
	public GameObject mission_image;
	/// <summary>
	/// These private fields keep the offer between show_mission and accept_mission; denying leaves
	/// them in place until the next offer overwrites them.
	/// </summary>
	private string mission_mode;
	private int mission_reward;
	public int thugs;
	public float mission_tim;
	public Mission_selector MS;
	private int mission_index;
	// Use this for initialization
	void Start () {
		// All five window parts start hidden and are always shown or hidden together.
		window_s.SetActive (false);
		des_s.SetActive (false);
		enter_s.SetActive (false);
		deny_s.SetActive (false);
		mission_image.SetActive (false);
	}

	/// <summary>
	/// Stores the offer until accepted; an unknown mode keeps the previous sprite, and index is
	/// passed back as mission_index.
	/// </summary>
	public void show_mission(string mode, string description, int reward, int thugs_to_kill, float mission_time, int index)
	{
		if(mode == "shooting")
		{
			Mission_type.sprite = mission_type1;
		}
		if(mode == "driving")
		{
			Mission_type.sprite = mission_type2;
		}
		if(mode == "bombing")
		{
			Mission_type.sprite = mission_type3;
		}
		if(mode == "recover")
		{
			Mission_type.sprite = mission_type4;
		}
		mission_index = index;
		mission_mode = mode;
		mission_reward = reward;
		thugs = thugs_to_kill;
		mission_tim = mission_time;
		window_s.SetActive (true);
		des_s.SetActive (true);
		enter_s.SetActive (true);
		deny_s.SetActive (true);
		mission_image.SetActive (true);
		// Concatenating with string.Empty turns a null description into an empty string.
		des_s.GetComponent<Text>().text = string.Empty + description;
		reward_t.text = string.Empty + reward;
	}

	public void hide_msg()
	{
		window_s.SetActive (false);
		des_s.SetActive (false);
		enter_s.SetActive (false);
		deny_s.SetActive (false);
		mission_image.SetActive (false);
	}

	public void accept_mission()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("add_money");
		// Every value is assigned before MS.accept_mission runs, so the whole offer is set when it
		// runs.
		MS.mission_index = mission_index;
		MS.mission_type = mission_mode;
		MS.mission_reward = mission_reward;
		MS.thugs_to_kill = thugs;
		MS.seconds_to_end = mission_tim;
		MS.accept_mission ();
		hide_msg ();
	}

	public void deny_mission()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
		hide_msg ();
	}

	// Update is called once per frame
	void Update () {
	
	}
}
