/*
 * Deactivates its object and logs once its position falls outside the main camera's viewport,
 * checked every frame.
 */
using UnityEngine;

public class despawnonhidden : MonoBehaviour
{
	
	void Start()
	{
	}
 
	void OnBecomeInvisible() {
    gameObject.SetActive(false);
    Debug.Log("Deactivated");
	}
 
	void Update()
	{
		Vector3 screenPoint = Camera.main.WorldToViewportPoint(transform.position);
		// Viewport coordinates run from 0 to 1 on screen, so a value outside that range means off
		// screen.
		if (screenPoint.x < 0 || screenPoint.x > 1 || screenPoint.y < 0 || screenPoint.y > 1)
		{
			OnBecomeInvisible();
		}
	}
}
