using UnityEngine;
using System.Collections.Generic;   // to use lists.
using UnityStandardAssets.Utility;  // to use smooth follow script

public class Cam_pivot_script : MonoBehaviour {

    public GameObject Player;
    public SmoothFollow SF;
    public MapCanvasController MCC;
    public List<GameObject> camera_points = new List<GameObject>();

	// Use this for initialization
	void Start () {
        camera_points.Add(Player);
        look_for_new_cam();
	}
	
    public void add_to_list(GameObject more)                                         // used for characters that spawn. get a list of active camera points.
    {
        // Replaces the list instead of appending, so only Player and the newest spawned object
        // remain candidates.
        camera_points = new List<GameObject>();
        camera_points.Add(Player);
        camera_points.Add(more);
    }

    public void look_for_new_cam()
    {
        // Every active point calls change_cam in turn, so when several are active, the last one in
        // the list wins.
        for (int i = 0; i < camera_points.Count; i++)
        {
            if (camera_points[i].activeInHierarchy)
            {
                // Each camera point must carry a cam_setup component, or this throws.
                float d = camera_points[i].GetComponent<cam_setup>().distance;
                float h = camera_points[i].GetComponent<cam_setup>().height;
                float hd = camera_points[i].GetComponent<cam_setup>().height_damp;
                change_cam(camera_points[i].transform, d, h, hd);
            }
        }
    }

    public void change_cam(Transform to_player, float distance, float height, float damp)            // account for random spawn, by having the camera auto adjust to objects with the proper settings.
    {
        SF.target = to_player;
        // The minimap follows the same transform as the camera.
        MCC.playerTransform = to_player;
        SF.distance = distance;
        SF.height = height;
        SF.heightDamping = damp;
    }

	// Update is called once per frame
	void Update () {
	
	}
}
