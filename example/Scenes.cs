using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.SceneUtils;
using UnityStandardAssets.Utility;
using UnityStandardAssets.Vehicles.Car;

/// <summary>
/// Builds the three scenes the scripts load by name, as the scene files would: objects, components
/// and inspector values. A null public field of a game script left by a builder gets the scene's
/// instance of that script, or else a fresh child object named after the field.
/// </summary>
public static class Scenes
{
	static readonly string[] sounds = { "abort_mission", "add_money", "btn", "close_mission", "confirm_kill", "enter_car", "exit_car", "explosion", "open_mission" };
	static GameObject canvas;

	public static void register()
	{
		Engine.scenes["Menu"] = menu;
		Engine.scenes["loadlvls"] = loadlvls;
		Engine.scenes["Gameplay"] = gameplay;
	}

	static void menu()
	{
		common();
		make("MainMenu", canvas).AddComponent<MainMenu_script>().DS = make("DataSave").AddComponent<DataSave>();
		make("Loading").AddComponent<Loading_screen>().go_to = "menu";
		fill();
	}

	static void loadlvls()
	{
		common();
		Loading_screen LS = make("Loading", canvas).AddComponent<Loading_screen>();
		LS.go_to = "Gameplay";
		LS.start_loading = true;
		fill();
	}

	static void gameplay()
	{
		common();
		GameObject player = make("Player", null, 0, 0, 0, "Player");
		player.AddComponent<Rigidbody>();
		player.AddComponent<CapsuleCollider>();
		cam_setup(player, 6, 3);
		Player_Movement PM = player.AddComponent<Player_Movement>();
		PM.speed = 5;
		PM.turn_speed = 90;
		GameObject walking = make("walking_controls", canvas);
		foreach (string axis in new[] { "Vertical1", "Horizontal1", "look1" })
		{
			button(walking, axis, axis, false);
			button(walking, axis + "_back", axis, true);
		}
		PM.shooting_btn = button(walking, "shoot", null, false);
		PM.GC = make("gun", player, 0, 0, 0.6f).AddComponent<gun_control>();
		PM.GC.muzzle = muzzle(PM.GC.gameObject);
		GameObject driving = make("driving_controls", canvas);
		driving.SetActive(false);
		button(driving, "Vertical", "Vertical", false);
		button(driving, "Vertical_back", "Vertical", true);
		button(driving, "Horizontal", "Horizontal", false);
		button(driving, "Horizontal_back", "Horizontal", true);

		GameObject cam = make("Camera", null, 0, 3, -6, "MainCamera");
		cam.AddComponent<Camera>();
		typeof(SmoothFollow).GetField("rotationDamping", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(cam.AddComponent<SmoothFollow>(), 3f);
		Cam_pivot_script CPS = cam.AddComponent<Cam_pivot_script>();
		CPS.Player = player;
		make("mission_arrow", cam, 0, -1, 3).AddComponent<Arrow_script>();

		GameObject map = make("minimap", canvas);
		MapCanvasController MCC = map.AddComponent<MapCanvasController>();
		MCC.playerTransform = player.transform;
		GameObject inner = make("inner_map", map);
		inner.AddComponent<RectTransform>().sizeDelta = new Vector2(200, 200);
		inner.AddComponent<Image>();
		MCC.innerMap = inner.AddComponent<InnerMap>();
		GameObject arrow = make("map_arrow", map);
		arrow.AddComponent<RectTransform>();
		MCC.mapArrow = arrow.AddComponent<MapArrow>();
		GameObject group = make("markers", map);
		group.AddComponent<RectTransform>();
		MCC.markerGroup = group.AddComponent<MarkerGroup>();

		Game_Manager G = make("Game_Manager").AddComponent<Game_Manager>();
		G.Player = player;
		G.walking_controls = walking;
		G.driving_scontrols = driving;
		G.health_bar = make("health_bar", canvas).transform;
		G.health_btn = make("health_btn", canvas);
		G.siren_btn = make("siren_btn", canvas);

		Gameplay_menu_control GMC = make("Gameplay_menu", canvas).AddComponent<Gameplay_menu_control>();
		GMC.camera_ob = make("map_camera", cam);
		GMC.pause_s = make("pause", canvas);
		GMC.headquarters_s = make("Headquarters", canvas);
		GMC.headquarters_s.AddComponent<Headquarters_menu>();
		GMC.garage_s = make("Garage", canvas);
		garage_script garage = GMC.garage_s.AddComponent<garage_script>();
		garage.confirm_msg = make("confirm_msg", GMC.garage_s);
		garage.no_money = make("no_money", GMC.garage_s);
		garage.confirm_msg.SetActive(false);
		garage.no_money.SetActive(false);
		for (int i = 1; i <= 9; i++)
		{
			typeof(garage_script).GetField("car" + i + "_price").SetValue(garage, i * 100);
		}
		GMC.dead_sc = make("dead_screen", canvas);
		GMC.dead_sc.AddComponent<deas_screen>();
		foreach (GameObject panel in new[] { GMC.pause_s, GMC.headquarters_s, GMC.garage_s, GMC.dead_sc })
		{
			panel.SetActive(false);
		}

		// The traffic car and its twin come before the other drivable cars.
		GameObject traffic = make("traffic_car", null, -20, 0, 0, "TrafficCar");
		traffic.AddComponent<Collider>().radius = 1.5f;
		traffic.AddComponent<TSSimpleCar>();
		Car_switcher TCS = traffic.AddComponent<Car_switcher>();
		TCS.fromAI = true;
		TCS.drivable_twin = car("traffic_car_drivable", -20, 0);
		TCS.drivable_twin.SetActive(false);
		car("car", 4, 0);
		Cars_container CC = make("Cars_container").AddComponent<Cars_container>();
		CC.Player = player.transform;
		CC.spawners.Add(make("spawner1", CC.gameObject, 10, 0, 10));
		CC.spawners.Add(make("spawner2", CC.gameObject, 0, 0, -30));
		for (int i = 1; i <= 9; i++)
		{
			CC.cars.Add(car("garage_car" + i, 0, 0));
		}

		Mission_selector MS = make("Missions_selector", canvas).AddComponent<Mission_selector>();
		MS.AS = MS.gameObject.AddComponent<AudioSource>();
		MS.AS.clip = MS.mission_song = new AudioClip { name = "mission_song" };
		MS.DS = make("DataSave").AddComponent<DataSave>();
		MS.finished = new Sprite { name = "finished" };
		MS.mission_becons = make("mission_becons");
		MS.becons = make("becons");
		MissionControl MC = make("MissionControl", canvas).AddComponent<MissionControl>();
		MC.des_s = make("mission_description", MC.gameObject);
		MC.des_s.AddComponent<Text>();
		becon_event_handler BEH = make("becon_event_handler", canvas).AddComponent<becon_event_handler>();

		GameObject shooting = make("shooting_mission");
		Thug_spawner TS = make("thug_spawner", shooting, 0, 0, 30).AddComponent<Thug_spawner>();
		TS.thug = make("thug", TS.gameObject);
		TS.thug.AddComponent<Rigidbody>();
		TS.thug.AddComponent<CapsuleCollider>();
		TS.thug_health = TS.thug.AddComponent<Health_script>();
		TS.thug_health.thug = true;
		TS.thug_s = TS.thug.AddComponent<Thug_script>();
		TS.thug_s.muzzle = muzzle(TS.thug).gameObject;
		TS.thug.SetActive(false);
		TS.Player = cam.transform;
		shooting.AddComponent<shooting_mission>().spawners = new[] { TS };
		shooting.SetActive(false);
		MS.shooting_missions = new[] { shooting };
		MS.driving_missions = new[] { mission("driving", 20, 80) };
		MS.bombing_missions = new[] { mission("bombing", -20, 40) };
		MS.recovery_missions = new[] { mission("recover", 50, 20) };

		MS.shooting_markers = markers(MS.mission_becons, "shooting", 0, 20, "Kill the thugs", 200, 1, 0);
		MS.driving_markers = markers(MS.mission_becons, "driving", 20, 20, "Drive to the goal in time", 300, 0, 20);
		MS.bombing_markers = markers(MS.mission_becons, "bombing", -20, 20, "Plant the bomb", 400, 0, 0);
		MS.recovery_markers = markers(MS.mission_becons, "recover", 40, 0, "Recover the package", 500, 0, 0);
		becon(MS.becons, "Headquarters", 0, -20, "Your cars");
		becon(MS.becons, "Shop", 10, -20, "Buy coins");
		becon(MS.becons, "Garage", -10, -20, "Buy cars");

		Mid_game_Ad ad = make("Intermission", canvas).AddComponent<Mid_game_Ad>();
		ad.gameObject.AddComponent<Image>();
		ad.J1 = joystick("walk_joystick", "Horizontal1", "Vertical1");
		ad.J2 = joystick("drive_joystick", "Horizontal", "Vertical");

		GameObject water = make("water", null, -40, 0, -40);
		Collider pool = water.AddComponent<Collider>();
		pool.radius = 10;
		pool.isTrigger = true;
		GameObject ped = make("pedestrian", null, 30, 0, -30, "TrafficCar");
		ped.AddComponent<Collider>();
		ped.AddComponent<ped_control>();
		ped.AddComponent<Health_script>().ped = true;

		Button_animation pulse = make("pulse_btn", canvas).AddComponent<Button_animation>();
		pulse.min_size = 1;
		pulse.max_size = 1.2f;
		make("camera_switch", canvas).AddComponent<CameraSwitch>().objects = new[] { make("cam_a"), make("cam_b") };
		make("level_reset", canvas).AddComponent<LevelReset>();
		make("mouse_target").AddComponent<PlaceTargetWithMouse>();
		make("litter", null, 3, 0, 8).AddComponent<despawnonhidden>();
		fill();
	}

	static void common()
	{
		GameObject SF = make("SF");
		sound_effect sound = SF.AddComponent<sound_effect>();
		sound.AS = SF.AddComponent<AudioSource>();
		sound.clips = sounds.Select(s => new AudioClip { name = s }).ToArray();
		if (!GameObject.Find("Branding"))
		{
			make("Branding").AddComponent<branding_script>().More_Games_Link = "https://example.com/more-games";
		}
		canvas = make("Canvas");
	}

	static GameObject make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, string tag = "Untagged")
	{
		GameObject g = new GameObject(name) { tag = tag };
		g.transform.parent = parent ? parent.transform : null;
		g.transform.localPosition = new Vector3(x, y, z);
		return g;
	}

	static void cam_setup(GameObject g, float distance, float height)
	{
		cam_setup CS = g.AddComponent<cam_setup>();
		CS.distance = distance;
		CS.height = height;
		CS.height_damp = 2;
	}

	static RCCUIController button(GameObject parent, string name, string axis, bool negative)
	{
		RCCUIController B = make(name, parent).AddComponent<RCCUIController>();
		B.Axis_to_change = axis;
		B.effect_input = axis != null;
		B.negative_input = negative;
		return B;
	}

	static MuzzleFlash muzzle(GameObject holder)
	{
		MuzzleFlash MF = make("muzzle", holder).AddComponent<MuzzleFlash>();
		MF.flash = make("flash", MF.gameObject);
		return MF;
	}

	static GameObject car(string name, float x, float z)
	{
		GameObject g = make(name, null, x, 0, z, "CAR");
		g.AddComponent<Rigidbody>();
		g.AddComponent<Collider>().radius = 1.5f;
		g.AddComponent<car_killer>();
		Car_switcher CS = g.AddComponent<Car_switcher>();
		CS.CUC = g.AddComponent<CarUserControl>();
		CS.campoint = make("campoint", g);
		cam_setup(CS.campoint, 8, 4);
		CS.campoint.SetActive(false);
		CS.exit_tr = make("exit", g, -2.5f, 0, 0).transform;
		return g;
	}

	static GameObject mission(string type, float x, float z)
	{
		GameObject m = make(type + "_mission");
		GameObject goal = make(type + "_goal", m, x, 0, z);
		Collider C = goal.AddComponent<Collider>();
		C.radius = 3;
		C.isTrigger = true;
		goal.AddComponent<Goal_script>();
		m.SetActive(false);
		return m;
	}

	// Five markers of a type: the first is that type's mission beacon, the others lie further out.
	static MapMarker[] markers(GameObject parent, string type, float x, float z, string desc, int reward, int thugs, float seconds)
	{
		Becon_setup B = becon(parent, type, x, z, desc);
		B.becon_type = "Mission";
		B.mode = type;
		B.reward = reward;
		B.thugs_to_kill = thugs;
		B.seconds_left = seconds;
		MapMarker[] M = new MapMarker[5];
		M[0] = B.gameObject.AddComponent<MapMarker>();
		for (int i = 1; i < 5; i++)
		{
			M[i] = make(type + "_marker" + i, null, x * i * 3, 0, z + i * 60).AddComponent<MapMarker>();
		}
		return M;
	}

	static Becon_setup becon(GameObject parent, string type, float x, float z, string desc)
	{
		GameObject g = make("becon_" + type, parent, x, 0, z);
		Collider C = g.AddComponent<Collider>();
		C.radius = 1.5f;
		C.isTrigger = true;
		Becon_setup B = g.AddComponent<Becon_setup>();
		B.becon_type = type;
		B.desc = desc;
		return B;
	}

	static Joystick joystick(string name, string horizontal, string vertical)
	{
		Joystick J = make(name, canvas).AddComponent<Joystick>();
		J.horizontalAxisName = horizontal;
		J.verticalAxisName = vertical;
		return J;
	}

	static void fill()
	{
		Assembly game = typeof(Game_Manager).Assembly;
		for (int i = 0; i < Engine.objects.Count; i++)
		{
			GameObject g = Engine.objects[i];
			foreach (MonoBehaviour c in g.GetComponents<MonoBehaviour>().Where(c => c.GetType().Assembly == game))
			{
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				{
					Type t = f.FieldType;
					if (f.GetValue(c) != null || f.IsDefined(typeof(HideInInspector)))
					{
						continue;
					}
					if (t == typeof(Sprite) || t == typeof(AudioClip))
					{
						UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(t);
						asset.name = f.Name;
						f.SetValue(c, asset);
					}
					else if (t == typeof(GameObject))
					{
						f.SetValue(c, make(f.Name, g));
					}
					else if (t == typeof(Transform))
					{
						f.SetValue(c, make(f.Name, g).transform);
					}
					else if (t.IsSubclassOf(typeof(Component)))
					{
						Component one = t.Assembly == game ? Engine.objects.SelectMany(o => o.GetComponents<Component>()).FirstOrDefault(t.IsInstanceOfType) : null;
						f.SetValue(c, one ?? make(f.Name, g).AddComponent(t));
					}
				}
			}
		}
	}
}
