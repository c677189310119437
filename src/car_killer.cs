using UnityEngine;

public class car_killer : MonoBehaviour {
	
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void OnTriggerEnter( Collider other )
	{
		// The match is on the object name "water", not a tag, and the kill reason is "drown".
		if(other.transform.name == "water"){
		 GameObject.Find ("Game_Manager").GetComponent<Game_Manager>().kill_player("drown");
		}
	}
}
