using UnityEngine;
using System.Collections;

/// <summary>
/// The player's gun: fires every fire_rate seconds while the shoot button is held, each shot a
/// forward ray that damages a Health_script it hits. An empty clip reloads for reload_time seconds.
/// </summary>
public class gun_control : MonoBehaviour {

	public Player_Movement PM;
	public MuzzleFlash muzzle;
	public float fire_rate = 0.25f;
	public float reload_time = 1.5f;
	public float range = 50;
	public int clip_size = 12;
	public int rounds = 12;
	public bool reloading_bool;
	private float FR;

	// Update is called once per frame
	void Update () {
		if (FR > 0)
		{
			FR -= Time.deltaTime;
		}
		if (PM.shooting_btn.pressing && !reloading_bool && FR <= 0)
		{
			FR = fire_rate;
			shoot();
		}
	}

	public void shoot()
	{
		muzzle.Shoot();
		RaycastHit hit;
		if (Physics.Raycast(transform.position, transform.TransformDirection(Vector3.forward), out hit, range))
		{
			Health_script HS = hit.transform.GetComponent<Health_script>();
			if (HS)
			{
				HS.take_damage();
			}
		}
		rounds -= 1;
		if (rounds <= 0)
		{
			StartCoroutine(reload());
		}
	}

	IEnumerator reload()
	{
		reloading_bool = true;
		yield return new WaitForSeconds(reload_time);
		rounds = clip_size;
		reloading_bool = false;
	}
}
