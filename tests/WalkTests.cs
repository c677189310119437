/*
 * Drives the Gameplay scene through scripted input lines and checks positions, rotations, UI state
 * and printed text afterward. Each test calls start first, which reloads the scene and resets the
 * output mark. Later steps go through run, so each call returns only text printed since the
 * previous one, and any printed "[error]" fails the test. Tests never run in parallel, because
 * Play keeps the captured output in shared static fields.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class WalkTests
{
	[Fact]
	public void touch_controls_walk_and_turn_the_player()
	{
		start("Gameplay", "press Vertical1", "wait 1", "release Vertical1", "wait 0.5");
		// One second held plus half a second coasting must carry the player 3 to 6 units along z,
		// with x still 0 to three decimals.
		Assert.InRange(at("Player").z, 3, 6);
		Assert.Equal(0, at("Player").x, 3);
		run("press look1", "wait 1", "release look1", "wait 0.5");
		Assert.InRange(find("Player").transform.eulerAngles.y, 60, 100);
	}

	[Fact]
	public void the_camera_swings_round_behind_the_player_who_turns_round()
	{
		start("Gameplay", "press look1", "wait 2", "release look1", "wait 1");
		Transform player = find("Player").transform;
		Assert.InRange(player.eulerAngles.y, 160, 200);
		// The expected camera spot is six units behind the player's facing and three up. For
		// example, a player at the origin facing 180 degrees gives (0, 3, 6).
		Vector3 behind = player.position - player.TransformDirection(Vector3.forward) * 6 + new Vector3(0, 3, 0);
		Assert.InRange(Vector3.Distance(at("Camera"), behind), 0, 1);
	}

	[Fact]
	public void a_released_button_stops_the_player_on_an_axis_shared_with_the_back_button()
	{
		start("Gameplay", "press Vertical1", "wait 1", "release Vertical1", "wait 0.5");
		float z = at("Player").z;
		// With the button released, another second must leave z unchanged, so no leftover axis
		// value keeps the player moving.
		run("wait 1");
		Assert.Equal(z, at("Player").z);
		run("press Vertical1_back", "wait 1", "release Vertical1_back", "wait 0.5");
		float back = at("Player").z;
		Assert.True(back < z - 1);
		run("wait 1");
		Assert.Equal(back, at("Player").z);
	}

	[Fact]
	public void pause_freezes_time_and_resume_restores_it()
	{
		start("Gameplay", "tap Gameplay_menu change_menu pause", "press Vertical1", "wait 1");
		// At time scale zero the held forward button moves nothing, so z stays at 0.
		Assert.Equal(0, Time.timeScale);
		Assert.True(find("pause").activeSelf);
		Assert.Equal(0, at("Player").z);
		run("tap Gameplay_menu change_menu none", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(find("pause").activeSelf);
		Assert.True(at("Player").z > 1);
	}

	[Fact]
	public void the_minimap_places_markers_around_the_player_and_turns_its_arrow()
	{
		start("Gameplay", "wait 0.1");
		// Vectors are compared as strings, so values match at printed precision rather than
		// exactly.
		Assert.Equal(new Vector3(0, 40, 0).ToString(), get<MapMarker>("becon_shooting").markerImage.transform.localPosition.ToString());
		Assert.Equal(100, get<MapMarker>("shooting_marker4").markerImage.transform.localPosition.magnitude, 2);
		run("press look1", "wait 1", "release look1", "wait 0.5");
		float heading = find("Player").transform.eulerAngles.y;
		// The arrow's z rotation mirrors the heading: a heading of 90 gives 270.
		Assert.Equal(360 - heading, find("map_arrow").transform.eulerAngles.z, 1);
	}

	[Fact]
	public void an_object_moved_off_screen_is_deactivated()
	{
		start("Gameplay", "wait 0.1");
		Assert.True(find("litter").activeSelf);
		place("litter", 60, 8);
		Assert.Contains("Deactivated", run("wait 0.1"));
		Assert.False(find("litter").activeSelf);
	}

	[Fact]
	public void a_button_pulses_between_its_sizes()
	{
		start("Gameplay");
		// min starts above any expected scale and max at zero, so the first sample replaces both.
		float min = 9, max = 0;
		for (int i = 0; i < 30; i++)
		{
			run("wait 0.03");
			min = System.Math.Min(min, find("pulse_btn").transform.localScale.x);
			max = System.Math.Max(max, find("pulse_btn").transform.localScale.x);
		}
		Assert.InRange(max, 1.2f, 1.3f);
		Assert.InRange(min, 0.9f, 1);
	}

	[Fact]
	public void the_camera_switch_shows_the_next_object_and_its_name()
	{
		start("Gameplay", "tap camera_switch NextCamera");
		Assert.Equal("cam_b", get<Text>("text").text);
		Assert.True(find("cam_b").activeSelf);
		Assert.False(find("cam_a").activeSelf);
	}

	[Fact]
	public void level_reset_loads_the_scene_again()
	{
		start("Gameplay");
		place("Player", 5, 5);
		run("click level_reset", "wait 0.1");
		Assert.Equal("Gameplay", Application.loadedLevelName);
		Assert.Equal(Vector3.zero.ToString(), at("Player").ToString());
	}

	[Fact]
	public void a_mouse_click_places_the_target_on_what_it_hits()
	{
		start("Gameplay", "wait 0.5", "mouse 640 360");
		// A click at (640, 360) must put the target 2 units from the player, to two decimals.
		Assert.Equal(2, Vector3.Distance(at("mouse_target"), at("Player")), 2);
	}
}
