/*
 * Acts as a trigger zone. When the Player-tagged object enters, it opens either a mission prompt
 * through MissionControl or a message through the event handler. On exit it closes the same one,
 * and it plays a sound each time.
 */
using UnityEngine;

public class Becon_setup : MonoBehaviour {

    public string becon_type;
    public int mission_index;
    public string desc;
    public int reward; 
    public int thugs_to_kill;
    public float seconds_left;
    public string mode;
    public becon_event_handler BEH;
    public MissionControl MC;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.transform.tag == "Player")
        {
            // Only the exact string "Mission" routes to MissionControl; any other beacon type
            // passes this component to the event handler.
            if (becon_type == "Mission")
            {
                MC.show_mission(mode, desc, reward, thugs_to_kill, seconds_left, mission_index);
            }
            else 
            {
                BEH.show_msg(this.GetComponent<Becon_setup>(), becon_type, desc);
            }
            GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("open_mission");
        }
    }
    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            if (becon_type == "Mission")
            {
                MC.hide_msg();
            }
            else
            {
                BEH.hide_msg();
            }
            GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("close_mission");
        }
    }
}
