/*
 * Points a guide arrow at its assigned target each frame and shows the arrow model only while the
 * mission selector reports an active mission whose type is not shooting.
 */
using UnityEngine;

public class Arrow_script : MonoBehaviour {

    public Transform target;
    public GameObject arrow_model;
    public Mission_selector MS;
	// Use this for initialization
	void Start () {
	
	}
	
    public void assign_arrow(Transform T)
    {
        target = T;
    }
	// Update is called once per frame
	void Update ()
    {
        // Shooting missions hide the arrow even while a mission is active.
        if (MS.mission_t != "shooting")
        {
            if (MS.inMission)
            {
                arrow_model.SetActive(true);
            }
            else
            {
                arrow_model.SetActive(false);
            }
        }
        else
        {
            arrow_model.SetActive(false);
        }

        if (target)
        {
            this.transform.LookAt(target);
        }
	}
}
