/*
 * Moves a walking character from cross-platform input axes: forward/back and strafe move the
 * transform, look turns it, and an on-screen button drives the shooting animation unless the gun
 * is reloading. A collision with a fast rigidbody, or entering a trigger named "water", reports
 * death to the Game_Manager. die swaps the visible model and stops further movement and collision
 * handling.
 */
using UnityEngine;

public class Player_Movement : MonoBehaviour {

	public Animator ANI;
	public float speed, turn_speed;
	public bool shooting;
	public RCCUIController shooting_btn;
	public gun_control GC;
	public GameObject police_model1, police_model2;
	private bool dead;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if (dead)
        {
            return;
        }

        float mouse_x = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("look1");
        float vertical = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Vertical1");
        float horizontal = UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.GetAxis("Horizontal1");

        shooting = shooting_btn.pressing;


        if (!GC.reloading_bool)
        {
            ANI.SetBool("Shooting", shooting);
        }
        else {
            ANI.SetBool("Shooting", false);
        }

		ANI.SetFloat("Forward", vertical);

		// With strong sideways input and little forward, Forward gets half the horizontal value,
		// so horizontal -0.8 gives -0.4.
		if (horizontal > 0.5f || horizontal < -0.5f){
			if (ANI.GetFloat("Forward") < 0.3f ){
				ANI.SetFloat("Forward" , horizontal/2);
			}
		}
		
		
		// Backing up is capped at half speed: -1 becomes -0.5, while the animator already got the
		// unclamped value.
		if (vertical < -0.5f){
			vertical = -0.5f;
		}

        transform.Translate(Vector3.forward * vertical * speed * Time.deltaTime);
        // Strafing moves at a third of the forward speed.
        transform.Translate(Vector3.right * horizontal * (speed/3) * Time.deltaTime);
        transform.Rotate(0, mouse_x * turn_speed * Time.deltaTime, 0);
	}

	void OnCollisionEnter(Collision other){
		if (dead){
			return;
		}
		
		
		if (other.gameObject.GetComponent<Rigidbody>()){
			// Only bodies moving faster than 3 units per second kill the player.
			if (other.gameObject.GetComponent<Rigidbody>().velocity.magnitude > 3){
				GameObject.Find("Game_Manager").GetComponent<Game_Manager>().kill_player("else");
			}
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		if (other.transform.name == "water")
        {
            GameObject.Find("Game_Manager").GetComponent<Game_Manager>().kill_player("drown");
        }
	}
	
	public void die(){
		police_model1.SetActive(false);
		police_model2.SetActive(true);
		
		// Update and OnCollisionEnter return early from now on; OnTriggerEnter does not check this
		// flag.
		dead = true;
	}
}
