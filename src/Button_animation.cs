/*
 * Pulses an object's scale up and down between min_size and max_size.
 */
using UnityEngine;

public class Button_animation : MonoBehaviour {

    public float min_size;
    public float max_size;
    public float speed;
    private bool going_up;
	// Use this for initialization
	void Start () {
        going_up = true;
	}
	
	// Update is called once per frame
	void Update () {
	    if(going_up)
        {
            // Any inspector value of speed is replaced here, so growth is one unit per second.
            speed = 1;
            // Only the x axis is checked, and it is checked before the step, so the scale can
            // overshoot by one frame's change.
            if(this.transform.localScale.x >= max_size)
            {
                going_up = false;
            }
        }
        else
        {
            speed = -1;
            if (this.transform.localScale.x <= min_size)
            {
                going_up = true;
            }
        }
        this.transform.localScale = new Vector3(this.transform.localScale.x + speed * Time.deltaTime, this.transform.localScale.y + speed * Time.deltaTime, this.transform.localScale.z + speed * Time.deltaTime);
	}
}
