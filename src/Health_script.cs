using UnityEngine;

public class Health_script : MonoBehaviour {
	public bool ped;
	public bool thug;
	public int health = 100;
	// Use this for initialization
	void Start () {
		
	}

	/// <summary>
	/// Pedestrians only panic; thugs lose 20 per hit, so one at 100 dies on the fifth hit, and any
	/// hit turns it toward the player.
	/// </summary>
	public void take_damage()
	{
		if (ped) {
			GetComponent<ped_control>().panic();		
		}
		if (thug) {
			health-= 20;
			GetComponent<Thug_script>().alert_to_player = true;
			if(health <= 0){GetComponent<Thug_script>().kill_thug();}
		}
	}

	// Update is called once per frame
	void Update () {
	
	}
}
