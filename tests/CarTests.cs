/*
 * Drives the car gameplay through Play's scripted commands and checks both the log text that run
 * returns and the resulting scene state. Each test starts a scene, positions objects with place,
 * then asserts on Game_Manager's state, which objects are active and what the camera follows.
 */
using UnityEngine;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;
using Xunit;
using static Play;

public class CarTests
{
	[Fact]
	public void the_player_enters_the_nearest_car_drives_it_and_leaves_it_slowly()
	{
		start();
		place("Player", 0, 10);
		// Ten units from the car the switch is refused with TOO FAR, and the state stays walking.
		Assert.Contains("TOO FAR", run("tap Game_Manager switch_to_driving"));
		Game_Manager GM = get<Game_Manager>("Game_Manager");
		Assert.Equal("walking", GM.state);
		place("Player", 0, 0);
		place("pedestrian", 1, 1);
		Assert.Contains("[sound] enter_car", run("tap Game_Manager switch_to_driving", "wait 0.5"));
		Car_switcher car = get<Car_switcher>("car");
		Assert.Equal("driving", GM.state);
		Assert.False(find("Player").activeSelf);
		Assert.True(find("driving_controls").activeSelf);
		Assert.Same(car.campoint.transform, get<SmoothFollow>("Camera").target);
		run("press Vertical", "wait 1");
		Assert.True(at("car").z > 10);
		// The camera keeps between 4 and 12 units from the car while it moves.
		Assert.InRange(Vector3.Distance(at("Camera"), at("car")), 4, 12);
		// Vertical is still held and the car is moving, so leaving is ignored; only after release
		// and half a second does the player get out.
		run("tap Game_Manager switch_to_walking false");
		Assert.Equal("driving", GM.state);
		run("release Vertical", "wait 0.5", "tap Game_Manager switch_to_walking false");
		Assert.Equal("walking", GM.state);
		Assert.False(car.CUC.Active);
		// Positions are compared as text, so they need only match to the precision
		// Vector3.ToString prints.
		Assert.Equal(car.exit_tr.position.ToString(), at("Player").ToString());
		Assert.Same(find("Player").transform, get<SmoothFollow>("Camera").target);
	}

	[Fact]
	public void a_traffic_car_is_swapped_for_its_twin_which_is_driven()
	{
		start();
		place("Player", -20, -4);
		// The player stands 4 units from (-20, 0, 0), where the drivable twin is expected to
		// appear after the switch.
		run("press Vertical1", "wait 0.5", "release Vertical1", "wait 0.5", "tap Game_Manager switch_to_driving");
		GameObject twin = find("traffic_car_drivable");
		Assert.False(find("traffic_car").activeSelf);
		Assert.True(twin.activeSelf);
		Assert.Equal(new Vector3(-20, 0, 0).ToString(), twin.transform.position.ToString());
		Assert.Same(twin, get<Game_Manager>("Game_Manager").closest_car);
		Assert.True(twin.GetComponent<CarUserControl>().Active);
		Assert.False(get<CarUserControl>("car").Active);
	}

	[Fact]
	public void a_traffic_car_run_into_is_refused_and_then_the_nearest_car_is_entered()
	{
		start("Gameplay", "tap Game_Manager switch_to_driving");
		place("car", -20, -10);
		// Driving forward from (-20, -10) for a second runs the car into the traffic car, which is
		// then flagged crashed.
		run("press Vertical", "wait 1", "release Vertical", "wait 0.5", "tap Game_Manager switch_to_walking false");
		Assert.True(get<TSSimpleCar>("traffic_car").crashed);
		place("Player", -20, 3);
		// Entering a crashed traffic car is refused with abort_mission and leaves it active;
		// standing 5 units from the car afterwards enters that car instead.
		Assert.Contains("[sound] abort_mission", run("tap Game_Manager switch_to_driving"));
		Game_Manager GM = get<Game_Manager>("Game_Manager");
		Assert.Equal("walking", GM.state);
		Assert.True(find("traffic_car").activeSelf);
		place("Player", at("car").x, at("car").z + 5);
		Assert.Contains("[sound] enter_car", run("tap Game_Manager switch_to_driving"));
		Assert.Same(find("car"), GM.closest_car);
	}
}
