/*
 * Runs a loading bar, then loads the scene named in go_to, showing an interstitial first when
 * use_ads is set.
 */
using UnityEngine;

public class Loading_screen : MonoBehaviour {
	public bool use_ads;
	public branding_script BS;
	public bool start_loading;
	public Transform loading_bar;
	public string go_to;
	/// <summary>
	/// Starts at 220 and drops by 0.5 each frame once start_loading is set, so the switch comes
	/// after 440 frames.
	/// </summary>
	private float to_load = 220;
	// Use this for initialization
	void Start () {
		if (go_to == "menu") {
			// Clearing "Ad shown" on the way to the menu lets MainMenu_script show its ad again.
			PlayerPrefs.SetInt ("Ad shown", 0);
		}
		PlayerPrefs.SetInt ("limit_preclose", 0);
		GoogleAnalytics.Instance.LogScreen ("Loading scene");
		BS = GameObject.Find ("Branding").GetComponent<branding_script> ();
		IAS_Manager.Instance.ResetBackscreenBanners ();
	}

	// Update is called once per frame
	void Update () {
		if (start_loading) {
						to_load -= 0.5f;
						loading_bar.localPosition = new Vector3 (to_load, 0, 0);
						if (to_load <= 0) {
								start_loading = false;
								move_to_scene ();
						}
				}
	}

	public void move_to_scene()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("add_money");
		if (use_ads) {BS.call_admob_inter();}
		Application.LoadLevel (go_to);
	}
}
