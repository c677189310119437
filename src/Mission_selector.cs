/*
 * Runs one mission at a time of four kinds: shooting, driving, bombing and recover. The mission
 * object is picked from mission_type and mission_index, the HUD panel is shown, and progress is
 * tracked. Progress reports to get_progress can end in mission_comp_fun, while Update counts down
 * timed missions and calls mission_failed_fun when time runs out. Most outcomes end in
 * finish_mission after a delay, which either re-enables the same mission when restart is set or
 * hides the HUD and shows the beacons again. Completion adds the reward to saved money and stores
 * a per-mission PlayerPrefs flag, which assign_starters reads at start to mark finished markers.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Mission_selector : MonoBehaviour {

	public GameObject[] shooting_missions;
	public GameObject[] driving_missions;
	public GameObject[] bombing_missions;
	public GameObject[] recovery_missions;

	/// <summary>
	/// Set by select_mission; finishing, failing and Update's delayed hide all act on this object,
	/// so it must be assigned before they run.
	/// </summary>
	[HideInInspector]
	public GameObject current_mission;

	/// <summary>
	/// Expected to be "shooting", "driving", "bombing" or "recover"; any other value leaves
	/// current_mission as it was in select_mission.
	/// </summary>
	public string mission_type;
	public int mission_index;
	public int mission_reward;
	public int thugs_to_kill;
	public float seconds_to_end;
	public bool goal_reached;

	public GameObject window_ob, desc_obj, abort_btn, mission_icon, mission_comp, mission_failed;
	public Image mission_icon_s;

	public Sprite shoot_icon, drive_icon, bomb_icon, recover_icon;
	public Text mission_txt, mission_rewardtxt;

	public GameObject becons, mission_becons;

	public AudioSource AS;
	public AudioClip mission_song;

	public DataSave DS;

	/// <summary>
	/// Copy of the type that select_mission last started; later branching, the analytics text and
	/// the PlayerPrefs key all use this, not mission_type.
	/// </summary>
	public string mission_t;

	public MissionControl MC;

	public bool timed , inMission;
	/// <summary>
	/// Seconds until Update's one-shot hide, set to 0.3 on accept and on abort; missions_markers
	/// then picks the target: true (after abort) hides current_mission, false (after accept) hides
	/// mission_becons.
	/// </summary>
	private float disable_in;
	private bool missions_markers;

	public MapMarker[] shooting_markers;
	public MapMarker[] driving_markers;
	public MapMarker[] bombing_markers;
	public MapMarker[] recovery_markers;

	public Sprite finished;
	/// <summary>
	/// Set by restart_mission only when no mission is running; the next finish_mission or
	/// mission_failed_fun re-enables the same mission instead of closing it, and clears the flag.
	/// </summary>
	private bool restart;

	// Use this for initialization
	void Start () {
		assign_starters();

		disable_all();
		restart = false;
	}
	
	public void accept_mission () {

		inMission = true;
		disable_in = 0.3f;
		missions_markers = false;

		select_mission(mission_type , mission_index);
		// The index is logged one-based, so mission_index 0 is sent as "Number : 1".
		GoogleAnalytics.Instance.LogEvent("Mission : " + mission_t , " Number : " + (mission_index + 1) , "" , 0);
	}


	public void select_mission(string type, int index){
		if (type == "shooting"){
			current_mission = shooting_missions[index];
			mission_icon_s.sprite = shoot_icon;
			// Shooting is the only kind whose component is told to start here.
			current_mission.GetComponent<shooting_mission>().start_mission();
		}


		if (type == "driving"){
			current_mission = driving_missions[index];
			mission_icon_s.sprite = drive_icon;
			// Only driving missions are timed; Update counts seconds_to_end down while this flag
			// is set.
			timed = true;
		}

		if (type == "bombing"){
			current_mission = bombing_missions[index];
			mission_icon_s.sprite = bomb_icon;
		}

		if (type == "recover"){
			current_mission = recovery_missions[index];
			mission_icon_s.sprite = recover_icon;
		}


		mission_t = type;

		// Runs after the type checks, so an unmatched type re-enables whatever current_mission
		// already held.
		current_mission.SetActive(true);
		assign_stuff();
		AS.Play();
		enable_all();
	}

	/// <summary>
	/// Refreshes icon and text from mission_t using the current thugs_to_kill or seconds_to_end, so
	/// those counters must be set before this runs.
	/// </summary>
	public void assign_stuff(){
		if (mission_t == "shooting"){
			mission_icon_s.sprite = shoot_icon;
			mission_txt.text = "Eliminate " + thugs_to_kill + " Thugs";
		}

		
		if (mission_t == "driving"){
			
			mission_icon_s.sprite = drive_icon;
			mission_txt.text = " --( "+seconds_to_end+" )--";
		}

		if (mission_t == "bombing"){
			mission_icon_s.sprite = bomb_icon;
			mission_txt.text = "plant the bomb";
		}

		if (mission_t == "recover"){
			mission_icon_s.sprite = recover_icon;
			mission_txt.text = "recover the package";
		}

		mission_rewardtxt.text = "" + mission_reward;
	}

	public void disable_all(){
		window_ob.SetActive(false);
		desc_obj.SetActive(false);
		abort_btn.SetActive(false);
		mission_icon.SetActive(false);
		mission_comp.SetActive(false);
		mission_failed.SetActive(false);
	}

	/// <summary>
	/// The complete and failed panels stay hidden; they are shown only when a mission ends.
	/// </summary>
	public void enable_all(){
		window_ob.SetActive(true);
		desc_obj.SetActive(true);
		abort_btn.SetActive(true);
		mission_icon.SetActive(true);
	}

	public void abort_mission(){
		
		GoogleAnalytics.Instance.LogEvent("Mission : " + mission_t +" "+ (mission_index + 1), " ABORTED " , "" , 0);

		inMission = false;
		timed = false;
		AS.Stop();
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
		mission_becons.SetActive(true);

		disable_in = 0.3f;
		// With this set, Update hides current_mission after 0.3 s instead of the beacons.
		missions_markers = true;
		
		disable_all();
	}

	public void mission_comp_fun(){
		
		GoogleAnalytics.Instance.LogEvent("Mission : " + mission_t +" "+ (mission_index + 1), " COMPLETE " , "" , 0);

		change_sprites();
		inMission = false;
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("add_money");
		// Loads before adding, so the reward goes onto whatever load_game places in money, and the
		// sum is saved at once.
		DS.load_game();
		DS.money += mission_reward;
		DS.save_game();
		mission_comp.SetActive(true);

		// The completion panel stays for 5 seconds before finish_mission closes or restarts the
		// mission.
		StartCoroutine(finish_mission(5f));

	}

	public void mission_failed_fun(){

		GoogleAnalytics.Instance.LogEvent("Mission : " + mission_t +" "+ (mission_index + 1), " FAILED " , "" , 0);

		// Turning the object off and on again when restart is set re-enables the same mission;
		// otherwise the failure panel shows for 3 s before finish_mission closes it.
		current_mission.SetActive(false);
		if (restart){
			
			restart = false;
			current_mission.SetActive(true);
		}
		else {
			inMission = false;
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
			mission_failed.SetActive(true);
			StartCoroutine(finish_mission(3f));
		}
	}
	
	public void get_progress(string type){
		
		// Thug kills count only during shooting missions; with 5 to kill, the fifth report reaches
		// 0 and completes the mission, and further reports go negative without completing again.
		if (type == "thug"){
			if (mission_t == "shooting"){
				thugs_to_kill-=1;
				mission_txt.text = "Eliminate " + thugs_to_kill + " Thugs";
				if (thugs_to_kill == 0){
					mission_comp_fun();
				}
			}
		}

		if (type == "reached"){
			mission_comp_fun();
			// Cleared after completion so Update's countdown cannot also fail the mission.
			timed = false;
			mission_txt.text = " --( REACHED )--";
		}

	}

	IEnumerator finish_mission(float secs){
		yield return new WaitForSeconds(secs);

		current_mission.SetActive(false);
		if (restart){
			restart = false;
			current_mission.SetActive(true);
		}
		else {
			disable_all();
			AS.Stop();
			mission_becons.SetActive(true);
			// Bombing missions play the explosion before the closing sound.
			if (mission_t == "bombing"){
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("explosion");
			}
			GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
		}
	}

	public void restart_mission(){

		if (GameObject.Find("Game_Manager").GetComponent<Game_Manager>().state == "driving"){
			Debug.Log("Switch to walking");
			GameObject.Find("Game_Manager").GetComponent<Game_Manager>().switch_to_walking(true);
		}

		// Set only when no mission is running, because special_restart below sets inMission back
		// to true.
		if (!inMission) restart = true;
		special_restart();

		// Counts restarts in PlayerPrefs: from 0 the first call stores 1, later calls add 1, and
		// the fifth call reaches 5, resets to 0 and forces an ad.
		if (PlayerPrefs.GetInt("restarts") == 0){
			PlayerPrefs.SetInt("restarts" , 1);
		} else{
			PlayerPrefs.SetInt("restarts" , PlayerPrefs.GetInt("restarts")+1);

			if (PlayerPrefs.GetInt("restarts") == 5){
				PlayerPrefs.SetInt("restarts" , 0);
				GameObject.Find("Intermission").GetComponent<Mid_game_Ad>().force_show_ad();
			}
		}
		
		
	}

	/// <summary>
	/// Resets the counters from MC, moves the player to the start marker of the current mission,
	/// then starts it again through accept_mission.
	/// </summary>
	public void special_restart(){
		
		disable_all();
		AS.Stop();
		
		thugs_to_kill = MC.thugs;
		seconds_to_end = MC.mission_tim;
		inMission = true;
		
		GameObject player = GameObject.Find("Player");
		// mission_index must be in range for shooting_markers whatever the type, since this
		// default is read first.
		GameObject marker = shooting_markers[mission_index].gameObject;
		
		if (mission_t == "shooting"){
			
			marker = shooting_markers[mission_index].gameObject;
			
		}
		
		if (mission_t == "driving"){
			marker = driving_markers[mission_index].gameObject;
		}
		
		if (mission_t == "bombing"){
			
			marker = bombing_markers[mission_index].gameObject;
		}
		
		if (mission_t == "recover"){
			marker = recovery_markers[mission_index].gameObject;
		}
		
		player.transform.position = marker.transform.position;
		
		accept_mission();
		
	}

	// Update is called once per frame
	void Update () {

		if (timed){
			// Shows the whole seconds before subtracting, so 12.7 remaining displays 12.
			mission_txt.text = " --( "+((int)seconds_to_end)+" )--";
			seconds_to_end -= Time.deltaTime;
			if (seconds_to_end <= 0){
				mission_txt.text = " --( TIME OUT )--";

				// Cleared before failing so the time-out fires only once.
				timed = false;
				mission_failed_fun();
			}
		}

		// One-shot delayed hide: runs once when disable_in crosses zero, then stays idle until it
		// is set again.
		if (disable_in > 0){
			disable_in -= Time.deltaTime;
			if (disable_in <= 0){
				if (missions_markers){
					current_mission.SetActive(false);
				}
				else mission_becons.SetActive(false);
			}
		}
	}


	public void change_sprites(){
		
		if (mission_t == "shooting"){
			shooting_markers[mission_index].change_sprite(finished);
		}
		if (mission_t == "driving"){
			driving_markers[mission_index].change_sprite(finished);
		}
		if (mission_t == "bombing"){
			bombing_markers[mission_index].change_sprite(finished);
		}
		if (mission_t == "recover"){
			recovery_markers[mission_index].change_sprite(finished);
		}

		// Stores a key such as "driving_2" = 1, which assign_starters reads on the next start.
		PlayerPrefs.SetInt(mission_t + "_" + mission_index , 1);
	}
	
	public void assign_starters(){
		// Checks indexes 0 to 4 only, so each marker array must hold at least five entries.
		for (int i = 0; i < 5; i++)
{
			if (PlayerPrefs.GetInt("shooting_" + i) == 1){
				shooting_markers[i].markerSprite = finished;
			}

			if (PlayerPrefs.GetInt("driving_" + i) == 1){
				driving_markers[i].markerSprite = finished;
			}

			if (PlayerPrefs.GetInt("bombing_" + i) == 1){
				bombing_markers[i].markerSprite = finished;
			}

			if (PlayerPrefs.GetInt("recover_" + i) == 1){
				recovery_markers[i].markerSprite = finished;
			}
				
		}
	}


}
