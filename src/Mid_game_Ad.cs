/*
 * Counts down to a periodic interstitial during play, showing 3-2-1 and then a loading overlay
 * before the ad appears. Update lowers waiting by the frame time and holds it at 15 while a
 * mission runs. show_ads slows time, requests the ad and starts a coroutine that restores
 * everything. force_show_ad skips the countdown.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;

public class Mid_game_Ad : MonoBehaviour {
	public Text num_txt;
	public Text num_txt2;
	public GameObject loading_txt, back_g;
	private float waiting;
	public float to_wait = 120;
	public Mission_selector MS;
	public bool counting_down;
	public bool showing_ads;
	public Joystick J1, J2;
	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt ("limit_preclose", 0);
		waiting = to_wait;
		num_txt.text = string.Empty;
		num_txt2.text = string.Empty;
		GetComponent<Image>().enabled = false;
		loading_txt.SetActive (false);
		back_g.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (showing_ads) {return;}

		counting_down = !MS.inMission;
		// Above 15 the timer always runs; below it, an active mission pins it at 15 and clears the
		// digits, so the last seconds pass only outside missions.
		if (waiting < 15) {
						if (counting_down == false) {
								waiting = 15;
								num_txt.text = string.Empty;
				num_txt2.text = string.Empty;
								back_g.SetActive(false);
								return;
						} else {
								waiting -= Time.deltaTime;
						}
				} else {
						waiting -= Time.deltaTime;
				}
		// These checks overlap and the last matching one wins: at 2.5 the text reads "2".
		if (waiting <= 4) {
			num_txt.text = "3";
			num_txt2.text = "3";
			back_g.SetActive(true);
		}
		if (waiting <= 3) {
			num_txt.text = "2";
			num_txt2.text = "2";
		}
		if (waiting <= 2) {
			num_txt.text = "1";
			num_txt2.text = "1";
		}
		if (waiting <= 1) {
			PlayerPrefs.SetInt ("limit_preclose", 1);
			num_txt.text = string.Empty;
			num_txt2.text = string.Empty;
			back_g.SetActive(false);
			GetComponent<Image>().enabled = true;
			loading_txt.SetActive(true);
		}
		// The joysticks are reset before the ad, and waiting goes back to to_wait for the next
		// round.
		if (waiting <= 0) {
						J1.reset ();
						J2.reset ();
						show_ads ();
						waiting = to_wait;
				}
	}

	public void force_show_ad()
	{
		PlayerPrefs.SetInt ("limit_preclose", 1);
		num_txt.text = string.Empty;
		num_txt2.text = string.Empty;
		back_g.SetActive(false);
		GetComponent<Image>().enabled = true;
		loading_txt.SetActive(true);
		show_ads ();
		waiting = to_wait;
	}

	public void show_ads()
	{
		// WaitForSeconds uses scaled time, so 0.1 seconds at a time scale of 0.1 lasts roughly one
		// real second.
		Time.timeScale = 0.1f;
		showing_ads = true;
		GameObject.Find ("Branding").GetComponent<branding_script> ().call_admob_inter();
		StartCoroutine (waitasec(0.1f));
	}

	    IEnumerator waitasec(float secs) {
	        yield return new WaitForSeconds(secs);
		Time.timeScale = 1;
			GetComponent<Image>().enabled = false;
			loading_txt.SetActive(false);
		showing_ads = false;
		PlayerPrefs.SetInt ("limit_preclose", 0);
	}
}
