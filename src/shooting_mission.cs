using UnityEngine;

public class shooting_mission : MonoBehaviour {

	public Thug_spawner[] spawners;

	public void start_mission()
	{
		foreach (Thug_spawner TS in spawners)
		{
			TS.start_mission();
		}
	}
}
