/*
 * Checks the mission beacons and the life of each mission kind through the Play helpers. The
 * accept helper starts a level, stands the player on a beacon, accepts its mission and returns the
 * Mission_selector. Tests then move the player or a car to a goal, let time pass, and read mission
 * texts, flags, panel activity, beacon markers and the reward money in PlayerPrefs. Rewards seen
 * here are 200 for shooting, 300 for driving, 400 for bombing and 500 for recover.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MissionTests
{
	static Mission_selector accept(float x, float z)
	{
		start();
		place("Player", x, z);
		run("wait 0.1", "tap MissionControl accept_mission", "wait 0.5");
		return get<Mission_selector>("Missions_selector");
	}

	[Fact]
	public void a_mission_beacon_offers_its_mission_until_denied_or_left()
	{
		start();
		place("Player", 0, 19);
		// Standing at (0, 19) opens the shooting mission window with its text, reward and type
		// sprite.
		Assert.Contains("[sound] open_mission", run("wait 0.1"));
		Assert.True(find("window_s").activeSelf);
		Assert.Equal("Kill the thugs", get<Text>("mission_description").text);
		Assert.Equal("200", get<Text>("reward_t").text);
		Assert.Equal("mission_type1", get<Image>("Mission_type").sprite.name);
		run("tap MissionControl deny_mission");
		Assert.False(find("window_s").activeSelf);
		// After a deny, the window opens again only after the player leaves the beacon and comes
		// back. Leaving with the window open closes it with a sound.
		place("Player", 0, 10);
		run("wait 0.1");
		place("Player", 0, 19);
		run("wait 0.1");
		Assert.True(find("window_s").activeSelf);
		place("Player", 0, 10);
		Assert.Contains("[sound] close_mission", run("wait 0.1"));
		Assert.False(find("window_s").activeSelf);
	}

	[Fact]
	public void a_shooting_mission_completes_when_its_thug_dies_and_its_marker_stays_finished()
	{
		Mission_selector MS = accept(0, 19);
		Assert.Equal("Eliminate 1 Thugs", MS.mission_txt.text);
		Assert.False(find("arrow_model").activeSelf);
		Assert.Contains(" COMPLETE ", run("press shoot", "wait 2", "release shoot"));
		// 210 is the mission reward of 200 plus the 10 paid for the kill.
		Assert.Equal(210, PlayerPrefs.GetInt("money"));
		Assert.True(find("mission_comp").activeSelf);
		run("wait 6");
		// Six seconds after completion the mission objects hide and the beacons return.
		Assert.False(find("shooting_mission").activeSelf);
		Assert.True(find("mission_becons").activeSelf);
		// Once the level reloads, only the completed beacon shows the finished sprite; the driving
		// beacon keeps markerSprite.
		Application.LoadLevel("Gameplay");
		run("wait 0.1");
		Assert.Equal("finished", get<MapMarker>("becon_shooting").markerImage.sprite.name);
		Assert.Equal("markerSprite", get<MapMarker>("becon_driving").markerImage.sprite.name);
	}

	[Fact]
	public void a_driving_mission_points_the_arrow_at_its_goal_and_completes_there_in_time()
	{
		Mission_selector MS = accept(20, 19);
		Assert.True(MS.timed);
		Assert.True(find("arrow_model").activeSelf);
		Transform arrow = find("mission_arrow").transform;
		Assert.Same(find("driving_goal").transform, get<Arrow_script>("mission_arrow").target);
		Vector3 to_goal = (at("driving_goal") - arrow.position).normalized;
		Assert.Equal(0, Vector3.Distance(to_goal, arrow.TransformDirection(Vector3.forward)), 2);
		// Placing the player on the goal completes the mission within a tenth of a second and
		// clears timed.
		place("Player", 20, 77);
		Assert.Contains(" COMPLETE ", run("wait 0.1"));
		Assert.Equal(" --( REACHED )--", MS.mission_txt.text);
		Assert.False(MS.timed);
		Assert.Equal(300, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void a_driving_mission_fails_when_its_time_runs_out()
	{
		Mission_selector MS = accept(20, 19);
		// The driving timer runs out within 20 seconds and leaves the money at 0.
		Assert.Contains(" FAILED ", run("wait 20"));
		Assert.Equal(" --( TIME OUT )--", MS.mission_txt.text);
		Assert.True(find("mission_failed").activeSelf);
		Assert.False(MS.inMission);
		Assert.Equal(0, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void a_bombing_mission_completes_at_its_goal_with_the_explosion()
	{
		accept(-20, 19);
		place("Player", -20, 38);
		string printed = run("wait 6");
		Assert.Contains("[analytics] event Mission : bombing 1 | COMPLETE |", printed);
		Assert.Contains("[sound] explosion", printed);
		Assert.Equal(400, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void a_recover_mission_is_reached_by_car()
	{
		accept(40, 1);
		place("car", 48, 20);
		run("wait 0.1");
		Assert.Equal(500, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void abort_ends_the_mission_and_its_countdown_and_brings_the_beacons_back()
	{
		Mission_selector MS = accept(20, 19);
		Assert.False(find("mission_becons").activeSelf);
		Assert.Contains("[sound] abort_mission", run("tap Missions_selector abort_mission", "wait 0.5"));
		Assert.False(MS.inMission);
		Assert.True(find("mission_becons").activeSelf);
		Assert.False(find("driving_mission").activeSelf);
		Assert.False(find("abort_btn").activeSelf);
		place("Player", -20, 19);
		// After an abort, a bombing mission runs for more than 25 seconds from the abort without a
		// FAILED line. This is past the 20 seconds that time out a driving mission, so the aborted
		// countdown never fires, and the money is only the bombing reward of 400.
		string printed = run("wait 10", "tap MissionControl accept_mission", "wait 15");
		place("Player", -20, 38);
		Assert.DoesNotContain(" FAILED ", printed + run("wait 0.1"));
		Assert.False(find("mission_failed").activeSelf);
		Assert.Equal(400, PlayerPrefs.GetInt("money"));
	}

	[Fact]
	public void a_restart_while_running_leaves_the_ending_to_clean_up_and_one_after_it_restarts()
	{
		Mission_selector MS = accept(-20, 19);
		// A restart while the bomb mission runs does not stop it from finishing: the beacons
		// return and the abort button hides, and the beacon can be accepted again.
		run("tap Missions_selector restart_mission", "wait 0.5");
		place("Player", -20, 38);
		run("wait 6");
		Assert.True(find("mission_becons").activeSelf);
		Assert.False(find("abort_btn").activeSelf);
		place("Player", -20, 19);
		run("wait 0.1");
		Assert.True(find("window_s").activeSelf);
		run("tap MissionControl accept_mission", "wait 0.5");
		place("Player", -20, 38);
		// A restart tapped one second after reaching the goal starts the mission again: it stays
		// running with its objects shown and the beacons hidden.
		run("wait 1", "tap Missions_selector restart_mission", "wait 6");
		Assert.True(MS.inMission);
		Assert.True(find("bombing_mission").activeSelf);
		Assert.False(find("mission_becons").activeSelf);
	}

	[Fact]
	public void restart_puts_the_player_at_the_beacon_and_every_fifth_restart_shows_an_ad()
	{
		Mission_selector MS = accept(-20, 19);
		// Each of four restarts moves the player back to (-20, 0, 20) with no ad. The fifth shows
		// the interstitial and resets the restarts count to 0.
		for (int i = 1; i <= 4; i++)
		{
			place("Player", 0, 0);
			Assert.DoesNotContain("interstitial shown", run("tap Missions_selector restart_mission"));
			Assert.Equal(new Vector3(-20, 0, 20).ToString(), at("Player").ToString());
			Assert.True(MS.inMission);
		}
		Assert.Contains("[ads] interstitial shown", run("tap Missions_selector restart_mission"));
		Assert.Equal(0, PlayerPrefs.GetInt("restarts"));
	}
}
