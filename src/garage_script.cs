/*
 * Runs a car shop. select_car checks whether a car is owned and affordable, then opens either the
 * confirm dialog or the no-money notice, and stores the pending price and car number.
 * confirm_order spends that stored state: it deducts money, marks the car owned, spawns it and
 * saves. Because confirm_order only reads the stored state, select_car must run first. Update
 * mirrors the ownership flags in DS onto the icon pairs every frame, and refreshes the price
 * labels.
 */
using UnityEngine;
using UnityEngine.UI;

public class garage_script : MonoBehaviour
{
	/// <summary>
	/// Each car has two objects. The _yes object shows while DS reports the car as not owned (flag
	/// != 1). The _no object shows once the car is owned.
	/// </summary>
	public GameObject car1_yes;
	public GameObject car1_no;
	public GameObject car2_yes;
	public GameObject car2_no;
	public GameObject car3_yes;
	public GameObject car3_no;
	public GameObject car4_yes;
	public GameObject car4_no;
	public GameObject car5_yes;
	public GameObject car5_no;
	public GameObject car6_yes;
	public GameObject car6_no;
	public GameObject car7_yes;
	public GameObject car7_no;
	public GameObject car8_yes;
	public GameObject car8_no;
	public GameObject car9_yes;
	public GameObject car9_no;
	public DataSave DS;
	public Gameplay_menu_control GMC;
	public int car1_price;
	public int car2_price;
	public int car3_price;
	public int car4_price;
	public int car5_price;
	public int car6_price;
	public int car7_price;
	public int car8_price;
	public int car9_price;
	public Text car1_label;
	public Text car2_label;
	public Text car3_label;
	public Text car4_label;
	public Text car5_label;
	public Text car6_label;
	public Text car7_label;
	public Text car8_label;
	public Text car9_label;
	public GameObject confirm_msg;
	public GameObject no_money;
	/// <summary>
	/// Pending purchase price and car number. select_car writes them and confirm_order reads them.
	/// They keep their last values after either dialog closes.
	/// </summary>
	public int current_p;
	public int current_c;
	public Cars_container CC;

	private void Start()
	{
	}

	/// <summary>
	/// Expects a car number from 1 to 9. Other numbers, and cars whose flag is already 1, do
	/// nothing. Money equal to the price is enough: for example, 500 money buys a 500 car.
	/// </summary>
	public void select_car(int num)
	{
		if (num == 1 && DS.car1 != 1)
		{
			if (DS.money >= car1_price)
			{
				confirm_msg.SetActive(true);
				current_p = car1_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 2 && DS.car2 != 1)
		{
			if (DS.money >= car2_price)
			{
				confirm_msg.SetActive(true);
				current_p = car2_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 3 && DS.car3 != 1)
		{
			if (DS.money >= car3_price)
			{
				confirm_msg.SetActive(true);
				current_p = car3_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 4 && DS.car4 != 1)
		{
			if (DS.money >= car4_price)
			{
				confirm_msg.SetActive(true);
				current_p = car4_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 5 && DS.car5 != 1)
		{
			if (DS.money >= car5_price)
			{
				confirm_msg.SetActive(true);
				current_p = car5_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 6 && DS.car6 != 1)
		{
			if (DS.money >= car6_price)
			{
				confirm_msg.SetActive(true);
				current_p = car6_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 7 && DS.car7 != 1)
		{
			if (DS.money >= car7_price)
			{
				confirm_msg.SetActive(true);
				current_p = car7_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 8 && DS.car8 != 1)
		{
			if (DS.money >= car8_price)
			{
				confirm_msg.SetActive(true);
				current_p = car8_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
		if (num == 9 && DS.car9 != 1)
		{
			if (DS.money >= car9_price)
			{
				confirm_msg.SetActive(true);
				current_p = car9_price;
				current_c = num;
			}
			else
			{
				no_money.SetActive(true);
			}
		}
	}

	/// <summary>
	/// Spawns car N without checking ownership or money. It then closes the menu with
	/// change_menu("none") and plays a sound from the object named SF, which it looks up on every
	/// call.
	/// </summary>
	public void direct_spawn(int N)
	{
		CC.spawn_car(N);
		GMC.change_menu("none");
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("confirm_kill");
	}

	/// <summary>
	/// Deducts current_p without checking money again, so it relies on the check in select_car. It
	/// then marks the car owned, spawns it, hides the dialog and saves.
	/// </summary>
	public void confirm_order()
	{
		DS.money -= current_p;
		if (current_c == 1)
		{
			DS.car1 = 1;
		}
		if (current_c == 2)
		{
			DS.car2 = 1;
		}
		if (current_c == 3)
		{
			DS.car3 = 1;
		}
		if (current_c == 4)
		{
			DS.car4 = 1;
		}
		if (current_c == 5)
		{
			DS.car5 = 1;
		}
		if (current_c == 6)
		{
			DS.car6 = 1;
		}
		if (current_c == 7)
		{
			DS.car7 = 1;
		}
		if (current_c == 8)
		{
			DS.car8 = 1;
		}
		if (current_c == 9)
		{
			DS.car9 = 1;
		}
		CC.spawn_car(current_c);
		confirm_msg.SetActive(false);
		// Saving after the flag and money change makes the purchase persist.
		DS.save_game();
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("add_money");
	}

	/// <summary>
	/// Cancels by hiding the dialog only. current_p and current_c stay set.
	/// </summary>
	public void deny_order()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("close_mission");
		confirm_msg.SetActive(false);
	}

	/// <summary>
	/// Dismisses the not-enough-money notice that select_car opened.
	/// </summary>
	public void close_window()
	{
		GameObject.Find("SF").GetComponent<sound_effect>().Play_sound("close_mission");
		no_money.SetActive(false);
	}

	/// <summary>
	/// Runs every frame, so the icons follow changes to DS from any source, not only purchases made
	/// here.
	/// </summary>
	private void Update()
	{
		if (DS.car1 != 1)
		{
			car1_yes.SetActive(true);
			car1_no.SetActive(false);
		}
		else
		{
			car1_yes.SetActive(false);
			car1_no.SetActive(true);
		}
		if (DS.car2 != 1)
		{
			car2_yes.SetActive(true);
			car2_no.SetActive(false);
		}
		else
		{
			car2_yes.SetActive(false);
			car2_no.SetActive(true);
		}
		if (DS.car3 != 1)
		{
			car3_yes.SetActive(true);
			car3_no.SetActive(false);
		}
		else
		{
			car3_yes.SetActive(false);
			car3_no.SetActive(true);
		}
		if (DS.car4 != 1)
		{
			car4_yes.SetActive(true);
			car4_no.SetActive(false);
		}
		else
		{
			car4_yes.SetActive(false);
			car4_no.SetActive(true);
		}
		if (DS.car5 != 1)
		{
			car5_yes.SetActive(true);
			car5_no.SetActive(false);
		}
		else
		{
			car5_yes.SetActive(false);
			car5_no.SetActive(true);
		}
		if (DS.car6 != 1)
		{
			car6_yes.SetActive(true);
			car6_no.SetActive(false);
		}
		else
		{
			car6_yes.SetActive(false);
			car6_no.SetActive(true);
		}
		if (DS.car7 != 1)
		{
			car7_yes.SetActive(true);
			car7_no.SetActive(false);
		}
		else
		{
			car7_yes.SetActive(false);
			car7_no.SetActive(true);
		}
		if (DS.car8 != 1)
		{
			car8_yes.SetActive(true);
			car8_no.SetActive(false);
		}
		else
		{
			car8_yes.SetActive(false);
			car8_no.SetActive(true);
		}
		if (DS.car9 != 1)
		{
			car9_yes.SetActive(true);
			car9_no.SetActive(false);
		}
		else
		{
			car9_yes.SetActive(false);
			car9_no.SetActive(true);
		}
		// Concatenating with string.Empty turns the integer price into its decimal text. For
		// example, 1500 becomes "1500".
		car1_label.text = string.Empty + car1_price;
		car2_label.text = string.Empty + car2_price;
		car3_label.text = string.Empty + car3_price;
		car4_label.text = string.Empty + car4_price;
		car5_label.text = string.Empty + car5_price;
		car6_label.text = string.Empty + car6_price;
		car7_label.text = string.Empty + car7_price;
		car8_label.text = string.Empty + car8_price;
		car9_label.text = string.Empty + car9_price;
	}
}
