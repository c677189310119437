using UnityEngine;

/// <summary>
/// A pedestrian: walks forward, and runs once a thug fires (get_scared) or it is shot (panic).
/// </summary>
public class ped_control : MonoBehaviour {

	public float walk_speed = 1.5f;
	public float run_speed = 6f;
	public bool running;

	// Update is called once per frame
	void Update () {
		transform.Translate(Vector3.forward * (running ? run_speed : walk_speed) * Time.deltaTime);
	}

	public void get_scared()
	{
		running = true;
	}

	public void panic()
	{
		running = true;
	}
}
