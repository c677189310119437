/*
 * Holds a health pool and, once damage brings it to zero or below, calls Kill, which checks
 * object_type against a set of fixed type names.
 */
using UnityEngine;

public class Target_script : MonoBehaviour {
	
	public int health;
	
	
	public string object_type;
	
	public GameObject explosion;
	public GameObject money;
	public GameObject effect;
	// Use this for initialization
	void Start ()
	{
		
	}
	public void deal_damage(int amount){
		health -= amount;
		// Health is not clamped, so every hit that leaves it at or below zero calls Kill again.
		if(health <= 0)
		{
			Kill ();
		}
	}
	
	public void Kill (){
		if(object_type == "car"){
			
		}
		if(object_type == "pedesrian"){
			
		}
		if(object_type == "police"){
			
		}
		if(object_type == "thug"){
			
		}
		if(object_type == "destructable"){
			
		}
		if(object_type == "explosive"){
			
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
