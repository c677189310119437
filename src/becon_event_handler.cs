/*
 * Shows a beacon's place and description in a popup. Confirming plays a sound and, for the place
 * names "Headquarters", "Shop" and "Garage", switches the gameplay menu to "home", "shop" or
 * "garage"; denying plays a different sound. Both paths then hide the popup.
 */
using UnityEngine;
using UnityEngine.UI;
public class becon_event_handler : MonoBehaviour {
	
	public GameObject window_bg;
	
	public GameObject description_txt;
	public GameObject place_txt;
	public GameObject enter_btn;
	public GameObject no_btn;
	
	public Text desc_t;
	public Text pla_t;
	
	public Gameplay_menu_control GMC;
	
	
	private Becon_setup respond_to;
	private string sc;
	
	
	void Start () {
		window_bg.SetActive(false);
	
	description_txt.SetActive(false);
	place_txt.SetActive(false);
	enter_btn.SetActive(false);
	no_btn.SetActive(false);
	}

public void show_msg (Becon_setup cur_becon, string place, string description) {

	desc_t.text = description;
	pla_t.text = place;
	respond_to = cur_becon;
	// The place text doubles as the key that confirm uses to choose a menu.
	sc = place;
	window_bg.SetActive(true);
	
	description_txt.SetActive(true);
	place_txt.SetActive(true);
	enter_btn.SetActive(true);
	no_btn.SetActive(true);
	
}

public void hide_msg () {

	desc_t.text = string.Empty;
	pla_t.text = string.Empty;
	respond_to = null;
	window_bg.SetActive(false);
	
	
	description_txt.SetActive(false);
	place_txt.SetActive(false);
	enter_btn.SetActive(false);
	no_btn.SetActive(false);
	
}
	
	public void confirm(){
		GameObject.Find ("SF").GetComponent<sound_effect>().Play_sound("add_money");
		
		
		// A place outside the three names switches no menu; the popup still closes.
		if (sc == "Headquarters"){
			GMC.change_menu("home");
		}
		if (sc == "Shop"){
			GMC.change_menu("shop");
		}
		if (sc == "Garage"){
			GMC.change_menu("garage");
		}
		
		
		hide_msg();
	}
	
	public void deny(){
		GameObject.Find ("SF").GetComponent<sound_effect>().Play_sound("abort_mission");
		hide_msg();
	}
	// Update is called once per frame
	void Update () {
		
	}
}
