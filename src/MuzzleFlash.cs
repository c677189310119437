using UnityEngine;

public class MuzzleFlash : MonoBehaviour {

	public GameObject flash;
	public float flash_time = 0.05f;
	private float showing;

	// Use this for initialization
	void Start () {
		flash.SetActive(false);
	}

	public void Shoot()
	{
		flash.SetActive(true);
		showing = flash_time;
	}

	// Update is called once per frame
	void Update () {
		if (showing > 0)
		{
			showing -= Time.deltaTime;
			if (showing <= 0)
			{
				flash.SetActive(false);
			}
		}
	}
}
