/*
 * Checks shooting, player death, respawn ads and pedestrian panic by driving the scene through the
 * Play helpers. Each test activates objects, places the player, the thug or a car, holds or taps
 * input and lets time pass, then reads health, flags, money in PlayerPrefs, Time.timeScale and the
 * printed sound and ad lines.
 */
using UnityEngine;
using Xunit;
using static Play;

public class CombatTests
{
	[Fact]
	public void holding_shoot_kills_a_thug_on_the_fifth_hit_with_a_reload_between_clips()
	{
		start();
		find("shooting_mission").SetActive(true);
		gun_control gun = get<gun_control>("gun");
		// A clip of 3 forces a reload partway through the hits, so after 0.6 seconds the thug is
		// at 40 health with reloading_bool set.
		gun.clip_size = gun.rounds = 3;
		place("Player", 0, 22);
		run("tap thug_spawner start_mission", "press shoot", "wait 0.6");
		Assert.Equal(40, get<Health_script>("thug").health);
		Assert.True(gun.reloading_bool);
		string printed = run("wait 2");
		Assert.True(get<Thug_script>("thug").dead);
		Assert.False(gun.reloading_bool);
		// The kill pays 10 money and plays the confirm_kill sound.
		Assert.Equal(10, PlayerPrefs.GetInt("money"));
		Assert.Contains("[sound] confirm_kill", printed);
	}

	[Fact]
	public void a_thug_in_range_turns_and_shoots_and_the_refill_costs_50()
	{
		start();
		find("shooting_mission").SetActive(true);
		PlayerPrefs.SetInt("money", 60);
		place("Player", 3, 15);
		string printed = run("tap thug_spawner start_mission", "wait 12");
		Assert.Contains("[sound] hit_p", printed);
		Assert.Contains("[sound] miss_p", printed);
		Vector3 facing = find("thug").transform.TransformDirection(Vector3.forward);
		// The thug must face the player to two decimal places of the unit direction.
		Assert.Equal(0, Vector3.Distance(facing, (at("Player") - at("thug")).normalized), 2);
		Game_Manager GM = get<Game_Manager>("Game_Manager");
		Assert.InRange(GM.health, 1, 50);
		Assert.True(find("health_btn").activeSelf);
		run("tap Game_Manager refill_health");
		// The refill sets health to 160 and takes 50 money (60 - 50 = 10). With only 10 left, a
		// second refill leaves the money as it is.
		Assert.Equal(160, GM.health);
		Assert.Equal(10, PlayerPrefs.GetInt("money"));
		Assert.False(find("health_btn").activeSelf);
		run("tap Game_Manager refill_health");
		Assert.Equal(10, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void hits_past_zero_health_show_the_dead_screen()
	{
		start();
		find("shooting_mission").SetActive(true);
		get<Game_Manager>("Game_Manager").health = 10;
		place("Player", 0, 22);
		run("tap thug_spawner start_mission", "wait 4");
		Assert.True(find("dead_screen").activeSelf);
		Assert.True(find("dead_normal").activeSelf);
		Assert.True(find("police_model2").activeSelf);
		// Death slows the game to a time scale of 0.01 rather than stopping it.
		Assert.Equal(0.01f, Time.timeScale);
	}

	[Fact]
	public void a_fast_car_kills_the_player()
	{
		start();
		place("car", 0, -4);
		// A car 4 units from the origin, moving at 10 along z, reaches the player within half a
		// second and sets the dead flag in PlayerPrefs.
		get<Rigidbody>("car").velocity = new Vector3(0, 0, 10);
		run("wait 0.5");
		Assert.True(find("dead_screen").activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("dead"));
	}

	[Fact]
	public void walking_into_water_drowns_the_player()
	{
		start();
		place("Player", -40, -31);
		run("wait 0.1");
		Assert.True(find("dead_screen").activeSelf);
		Assert.True(find("dead_drown").activeSelf);
		Assert.False(find("dead_normal").activeSelf);
	}

	[Fact]
	public void a_player_who_drowns_while_walking_stands_still_after_the_respawn()
	{
		start();
		place("Player", -40, -53);
		// The player walks into water while Vertical1 is held. After respawn and reload, the
		// player must stand at the origin three seconds later, so the walk does not carry over.
		run("press Vertical1", "wait 1", "release Vertical1", "wait 0.5");
		Assert.True(find("dead_drown").activeSelf);
		run("tap Gameplay_menu change_menu respawn", "wait 15");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		run("wait 3");
		Assert.Equal(Vector3.zero.ToString(), at("Player").ToString());
	}

	[Fact]
	public void every_third_respawn_shows_an_interstitial()
	{
		start();
		// With the respawn counter at 1, the next respawn shows no ad and loads Loadlvls. The one
		// after that is the third, so it shows the interstitial and sets the counter back to 0.
		PlayerPrefs.SetInt("respawn", 1);
		Assert.DoesNotContain("interstitial shown", run("tap Gameplay_menu change_menu respawn"));
		Assert.Equal("Loadlvls", Application.loadedLevelName);
		run("wait 15");
		Assert.Contains("[ads] interstitial shown", run("tap Gameplay_menu change_menu respawn"));
		Assert.Equal(0, PlayerPrefs.GetInt("respawn"));
	}

	[Fact]
	public void a_pedestrian_runs_once_a_thug_fires()
	{
		start("Gameplay", "wait 1");
		float walked = at("pedestrian").z;
		run("wait 1");
		// Compared after rounding to one decimal, a pedestrian walks 1.5 units a second, then
		// covers 6 a second once the thug has started shooting.
		Assert.Equal(1.5f, at("pedestrian").z - walked, 1);
		find("shooting_mission").SetActive(true);
		place("Player", 0, 22);
		run("tap thug_spawner start_mission", "wait 1.5");
		walked = at("pedestrian").z;
		run("wait 1");
		Assert.Equal(6, at("pedestrian").z - walked, 1);
	}
}
