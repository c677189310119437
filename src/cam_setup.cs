/*
 * Stores a camera distance, height, height_damp value and a CAR flag.
 */
using UnityEngine;

public class cam_setup : MonoBehaviour {
	
	
	
	public float distance;
	public float height;
	public float height_damp;
	
	public bool CAR = true;
	
}
