/*
 * Shows which of nine cars are unlocked and spawns an unlocked one when it is chosen. Update reads
 * the car flags from DataSave each frame and turns on the matching yes or no object for each car.
 * select_car spawns the chosen car through Cars_container, closes the menus and plays a
 * confirmation sound.
 */
using UnityEngine;

public class Headquarters_menu : MonoBehaviour {
	/// <summary>
	/// Each pair is an exclusive indicator: after every Update exactly one of yes or no is active.
	/// </summary>
	public GameObject car1_yes, car1_no;
	public GameObject car2_yes, car2_no;
	public GameObject car3_yes, car3_no;
	public GameObject car4_yes, car4_no;
	public GameObject car5_yes, car5_no;
	public GameObject car6_yes, car6_no;
	public GameObject car7_yes, car7_no;
	public GameObject car8_yes, car8_no;
	public GameObject car9_yes, car9_no;
	/// <summary>
	/// The flags that both the display and select_car read come from DS fields and are not reloaded
	/// here.
	/// </summary>
	public DataSave DS;
	public Cars_container CC;
	public Gameplay_menu_control GMC;

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// num is expected in 1 to 9; any other value, or a car whose flag is not exactly 1, does
	/// nothing and plays no sound.
	/// </summary>
	public void select_car(int num)
	{
		if (num == 1) {
			if(DS.car1 == 1){
				// Spawning comes before change_menu("none"), which resumes the time scale and
				// camera and plays the button sound ahead of the confirmation sound.
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 2) {
			if(DS.car2 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 3) {
			if(DS.car3 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 4) {
			if(DS.car4 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 5) {
			if(DS.car5 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 6) {
			if(DS.car6 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 7) {
			if(DS.car7 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 8) {
			if(DS.car8 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
		if (num == 9) {
			if(DS.car9 == 1){
				CC.spawn_car(num);
				GMC.change_menu("none");
				GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
			}
		} 
	}
	// Update is called once per frame
	void Update () {
		// Only a flag of 1 counts as owned; 0, 2 or any other value shows the no object.
		if (DS.car1 == 1) {
			car1_yes.SetActive(true);
			car1_no.SetActive(false);
		} else {
			car1_yes.SetActive(false);
			car1_no.SetActive(true);
		}
		if (DS.car2 == 1) {
			car2_yes.SetActive(true);
			car2_no.SetActive(false);
		} else {
			car2_yes.SetActive(false);
			car2_no.SetActive(true);
		}
		if (DS.car3 == 1) {
			car3_yes.SetActive(true);
			car3_no.SetActive(false);
		}else {
			car3_yes.SetActive(false);
			car3_no.SetActive(true);
		}
		if (DS.car4 == 1) {
			car4_yes.SetActive(true);
			car4_no.SetActive(false);
		}else {
			car4_yes.SetActive(false);
			car4_no.SetActive(true);
		}
		if (DS.car5 == 1) {
			car5_yes.SetActive(true);
			car5_no.SetActive(false);
		}else {
			car5_yes.SetActive(false);
			car5_no.SetActive(true);
		}
		if (DS.car6 == 1) {
			car6_yes.SetActive(true);
			car6_no.SetActive(false);
		}else {
			car6_yes.SetActive(false);
			car6_no.SetActive(true);
		}
		if (DS.car7 == 1) {
			car7_yes.SetActive(true);
			car7_no.SetActive(false);
		}else {
			car7_yes.SetActive(false);
			car7_no.SetActive(true);
		}
		if (DS.car8 == 1) {
			car8_yes.SetActive(true);
			car8_no.SetActive(false);
		}else {
			car8_yes.SetActive(false);
			car8_no.SetActive(true);
		}
		if (DS.car9 == 1) {
			car9_yes.SetActive(true);
			car9_no.SetActive(false);
		}else {
			car9_yes.SetActive(false);
			car9_no.SetActive(true);
		}
	}
}
