/*
 * Checks the map beacons and the timed mid-game ad by driving a scene through the Play helpers.
 * Each test starts a level, moves the player or taps named handlers, lets game time pass with wait
 * commands, and then asserts on which objects are active, on texts, PlayerPrefs, Time.timeScale
 * and the printed log. confirm_beacon is the step the three beacon tests share: it stands the
 * player on a beacon, checks the place name shown a tenth of a second later, and taps confirm.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class BeaconTests
{
	static void confirm_beacon(float x, float z, string place_name)
	{
		place("Player", x, z);
		run("wait 0.1");
		Assert.Equal(place_name, get<Text>("pla_t").text);
		run("tap becon_event_handler confirm");
	}

	[Fact]
	public void the_headquarters_opens_its_panel_and_spawns_an_owned_car_only()
	{
		start();
		confirm_beacon(0, -19, "Headquarters");
		Assert.True(find("Headquarters").activeSelf);
		Assert.False(find("Garage").activeSelf);
		// The opened panel pauses the game, so Time.timeScale is 0 until a choice closes it.
		Assert.Equal(0, Time.timeScale);
		// Car 4 is not owned yet, so selecting it spawns nothing; once PlayerPrefs marks car4 as
		// 1, the same tap places it on spawner2, closes the panel and restores a time scale of 1.
		run("tap Headquarters select_car 4");
		Assert.False(find("garage_car4").activeSelf);
		PlayerPrefs.SetInt("car4", 1);
		run("wait 0.1", "tap Headquarters select_car 4");
		Assert.True(find("garage_car4").activeSelf);
		Assert.Equal(at("spawner2").ToString(), at("garage_car4").ToString());
		Assert.False(find("Headquarters").activeSelf);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void the_garage_sells_a_car_that_is_affordable_and_refuses_one_that_is_not()
	{
		start();
		PlayerPrefs.SetInt("money", 250);
		confirm_beacon(-10, -19, "Garage");
		Assert.True(find("Garage").activeSelf);
		run("wait 0.1", "tap Garage select_car 2");
		Assert.True(find("confirm_msg").activeSelf);
		run("tap Garage deny_order");
		Assert.False(find("confirm_msg").activeSelf);
		// Denying the order leaves the money untouched.
		Assert.Equal(250, PlayerPrefs.GetInt("money"));
		run("tap Garage select_car 2", "tap Garage confirm_order");
		// Going from 250 to 50 means car 2 costs 200; with 50 left, car 3 opens no_money instead
		// of the confirm message.
		Assert.Equal(50, PlayerPrefs.GetInt("money"));
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.True(find("garage_car2").activeSelf);
		Assert.Equal(at("spawner2").ToString(), at("garage_car2").ToString());
		run("wait 0.1", "tap Garage select_car 3");
		Assert.False(find("confirm_msg").activeSelf);
		Assert.True(find("no_money").activeSelf);
		run("tap Garage close_window");
		Assert.False(find("no_money").activeSelf);
		// A direct spawn of car 5 deactivates the car 2 spawned before it, so only one garage car
		// is active.
		run("tap Garage direct_spawn 5");
		Assert.True(find("garage_car5").activeSelf);
		Assert.False(find("garage_car2").activeSelf);
	}

	[Fact]
	public void the_shop_beacon_loads_the_menu()
	{
		start();
		confirm_beacon(10, -19, "Shop");
		run("wait 0.1");
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void the_mid_game_ad_counts_down_then_shows_the_interstitial()
	{
		// After 116.5 seconds the countdown reads 3 and drops by one each second. Half a second
		// after it reaches 0, the interstitial shows at a time scale of 0.1, which returns to 1
		// within 1.1 seconds.
		start("Gameplay", "wait 116.5");
		Assert.Equal("3", get<Text>("num_txt").text);
		run("wait 1");
		Assert.Equal("2", get<Text>("num_txt").text);
		run("wait 1");
		Assert.Equal("1", get<Text>("num_txt").text);
		Assert.Contains("[ads] interstitial shown", run("wait 1.5"));
		Assert.Equal(0.1f, Time.timeScale);
		run("wait 1.1");
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void the_mid_game_ad_waits_while_a_mission_runs()
	{
		start();
		place("Player", -20, 19);
		// While a mission runs, 125 seconds pass with no ad and an empty countdown text; once the
		// mission is aborted, the ad follows within 16 seconds.
		Assert.DoesNotContain("interstitial shown", run("wait 0.1", "tap MissionControl accept_mission", "wait 125"));
		Assert.Equal("", get<Text>("num_txt").text);
		Assert.Contains("[ads] interstitial shown", run("tap Missions_selector abort_mission", "wait 16"));
	}
}
