/*
 * Keeps at most one car from the list active and moves the chosen car to the spawner closest to
 * the player; all cars start disabled.
 */
using UnityEngine;
using System.Collections.Generic;

public class Cars_container : MonoBehaviour {

    public Transform Player;
    private Transform current_spawner;
    public List<GameObject> spawners = new List<GameObject>();
    public List<GameObject> cars = new List<GameObject>();
	// Use this for initialization
	void Start () {
        disable_all();
	}
	
	public void spawn_car(int num)
    {
        // num is one-based, so spawn_car(1) activates cars[0].
        int index = num - 1;
        //find closest spawner
        float distance = 0;
        foreach(GameObject gO in spawners)
        {
            float d = Vector3.Distance(Player.position, gO.transform.position);
            // A distance of zero is treated as not yet set, so the first spawner is always taken
            // before the comparison starts.
            if (d < distance || distance == 0)
            {
                distance = d;
                current_spawner = gO.transform;
            }
        }
        disable_all();
        cars[index].SetActive(true);
        cars[index].transform.position = current_spawner.transform.position;
    }

    public void disable_all()
    {
        for (int i = 0; i < cars.Count; i++ )
        {
            cars[i].SetActive(false);
        }
    }
	// Update is called once per frame
	void Update () {
	
	}
}
