using UnityEngine;

/// <summary>
/// The goal of a driving, bombing or recover mission: the mission arrow points at it while it is
/// enabled, and the player on foot or in a car reaching it completes the mission.
/// </summary>
public class Goal_script : MonoBehaviour {

	public Arrow_script arrow;
	public Mission_selector MS;

	void OnEnable () {
		arrow.assign_arrow(transform);
	}

	void OnTriggerEnter(Collider other)
	{
		if (MS.inMission && (other.transform.tag == "Player" || other.transform.tag == "CAR"))
		{
			MS.get_progress("reached");
		}
	}
}
