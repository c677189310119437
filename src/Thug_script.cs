/*
 * Drives one enemy: each frame it picks the player or the nearest car as its target, turns on
 * alert within 20 units, and fires on a timer when a forward ray hits something not tagged "city".
 * Each shot rolls against a distance-based chance and reports a hit or a miss to the Game_Manager.
 * A death by a fast rigidbody collision awards money and mission progress, then a despawn
 * countdown deactivates the object so a spawner can reuse it.
 */
using UnityEngine;

public class Thug_script : MonoBehaviour {
    public Animator ANI;
	
	public bool alert_to_player;
	
		public GameObject current_player;
	

	/// <summary>
	/// Seconds between shot attempts; FR counts down from this value.
	/// </summary>
	private float fire_rate = 1f;
    public bool dead;
	public float despawn_time = 3f;
	private float resetter;
	private float FR;
	
	
	public GameObject muzzle;
	
	public AudioSource AS;
	public AudioClip shot_s;
	
	public GameObject raycaster;
	
	private float dist2;
	
	Game_Manager GM;
	
	// Use this for initialization
	void Start ()
    {
		FR = fire_rate;
        // Needs an object named "Game_Manager" in the scene at start; Update reads its state,
        // Player and closest_car.
        GM = GameObject.Find("Game_Manager").GetComponent<Game_Manager>();
	}
	

	
	public void kill_thug(){
            // The dead guard makes a repeat kill do nothing, so the reward of 10 money and the
            // mission progress are granted only once.
            if(dead == false){
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
		GetComponent<CapsuleCollider>().enabled = false;
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
		GameObject.Find ("SF").GetComponent<sound_effect>().Play_sound("add_money");
        PlayerPrefs.SetInt("money",PlayerPrefs.GetInt("money")+10);
		ANI.SetBool ("dead",true);
		dead = true;
		GameObject.Find ("Missions_selector").GetComponent<Mission_selector>().get_progress("thug");
            }
     }
	
	
	// Update is called once per frame
	void Update () {
	// While the player is flagged dead, the thug drops its alert and stops shooting before any
	// targeting or despawn runs.
	if(PlayerPrefs.GetInt ("dead") == 1){
		alert_to_player = false;
		ANI.SetBool("shooting", false);
		return;
	}
	
	if(GM.state == "walking"){
		current_player = GM.Player;
	}else{
		current_player = GM.closest_car;
	}
		
		
		if(dead == true){
			despawn_time -= Time.deltaTime;
			if(despawn_time <= 0){
				destroy_this();
			}
			return;
		}
		
		
		
		float dist = Vector3.Distance(current_player.transform.position,transform.position);
		
		
		// Alert is only ever set here and is never cleared by distance, so once triggered the thug
		// keeps shooting even after the target moves away.
		if(dist < 20){
			alert_to_player = true;
		}
		
		if(alert_to_player){
		ANI.SetBool("shooting", true);
		transform.LookAt (current_player.transform.position);
		FR -= Time.deltaTime;
			if (FR <=0){
				FR = fire_rate;
				
			
	RaycastHit hit;
     
        Vector3 direction = raycaster.transform.TransformDirection(Vector3.forward);
        Debug.DrawRay(raycaster.transform.position, direction * 50, Color.green);
        // A 50-unit ray from the raycaster's forward direction; hits on objects tagged "city"
        // block the shot.
        if (Physics.Raycast(raycaster.transform.position, direction, out hit, 50))
        {
            if(hit.transform.tag != "city")
            {
			dist2 = dist;
			shoot ();
			}
        }	}
		}
		
		if(resetter > 0){
			resetter -=1;
		}else if (resetter < 0){
			resetter = 0;
		}
	}
	
	
	
	void OnCollisionEnter (Collision other) {
		if(dead == true){
			return;
		}
		
		
		if (other.gameObject.GetComponent<Rigidbody>()){
			// Any rigidbody moving faster than 3 units per second on contact kills the thug.
			if(other.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 3){
				kill_thug();
			}
		}
	}
	
	public void shoot(){
		scare_people();
		resetter = 0.7f;
		muzzle.GetComponent<MuzzleFlash>().Shoot();
		AS.PlayOneShot(shot_s);
		float hit_chance = 10;
		
			if (dist2 > 20){
				hit_chance = 5;
			}
			if (dist2  < 10){
				hit_chance = 19;
			}
		// The int Range upper bound is exclusive, so 0 to 20 gives 21 outcomes. With the default
		// chance of 10 a hit lands on 11 of them; beyond 20 units it is 6 of 21, and under 10
		// units it is 20 of 21.
		int rand_hit = Random.Range(0,21);
		
		if (rand_hit <= hit_chance){
			GM.hit_player();
		}else{
			GM.miss_player();
		}
		
	}
	
	public void destroy_this(){
		GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezePosition|RigidbodyConstraints.FreezeRotation;
		// The collider is re-enabled before deactivation, so the object is collidable again when
		// reactivated.
		GetComponent<CapsuleCollider>().enabled = true;
		gameObject.SetActive(false);
	}
	
	public void scare_people(){
		GameObject[] civilians = GameObject.FindGameObjectsWithTag("TrafficCar");
		foreach(GameObject c in civilians){
                    if(c.GetComponent<ped_control >()){
			 c.GetComponent<ped_control>().get_scared ();
                    }
		}
	}
}
