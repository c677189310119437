using UnityEngine;

/// <summary>
/// Keeps one thug pinned to the spawner's position while it is alive. With resapwn set, it
/// deactivates the thug once the camera is more than 50 units away, and brings it back on return if
/// the thug is alive and a mission is active; the spawned flag keeps each transition from repeating
/// every frame.
/// </summary>
public class Thug_spawner : MonoBehaviour {
	
	public GameObject thug;
	public Thug_script thug_s;
	public Health_script thug_health;
	
	public bool resapwn;
	
	public Transform Player;
	
	public Mission_selector MS;
	
	private bool spawned;
	
	/// <summary>
	/// Runs in Awake, so the thug is placed and active before any Start runs.
	/// </summary>
	void Awake () {
		start_mission();
	}
	
	// Use this for initialization
	void Start () {
		Player = GameObject.Find ("Camera").transform;
	}

public void start_mission () {
	spawned = true;
	thug.transform.position = transform.position;
	thug_s.dead = false;
	thug_s.despawn_time = 3;
	thug_s.alert_to_player = false;
	thug_health.health = 100;
	thug.SetActive(true);
}

void Update () {
	if (thug_s.dead == false){
	// While alive the thug is snapped to the spawner's position every frame.
	thug.transform.position = transform.position;
	}
	
	if(resapwn){
	
		float dist = Vector3.Distance(transform.position,Player.position);
		
		if(dist > 50){
			if(spawned){
				spawned = false;
				reset_thug();
			}
		}else{
			if(!spawned){
			 if(!thug_s.dead){
			 if(MS.inMission){
				spawned = true;
				start_mission();
				}
				}
			}
		}
	}
	}
	
	
	
	/// <summary>
	/// Restores the same state as start_mission but leaves the thug inactive.
	/// </summary>
	void reset_thug(){
	thug.transform.position = transform.position;
	thug_s.dead = false;
	thug_s.despawn_time = 3;
	thug_s.alert_to_player = false;
	thug_health.health = 100;
	thug.SetActive(false);
	}
}
