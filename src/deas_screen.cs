using UnityEngine;

public class deas_screen : MonoBehaviour {
	
	public GameObject dead_normal;
	public GameObject dead_drown;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Checked every frame, so exactly one of the two screens shows and it follows the pref
		// live.
		if (PlayerPrefs.GetInt ("drown") == 1){
			dead_normal.SetActive(false);
			dead_drown.SetActive(true);
		}else{
			dead_normal.SetActive(true);
			dead_drown.SetActive(false);
		}
		
		
	}
}
