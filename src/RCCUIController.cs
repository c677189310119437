using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// A touch button that acts as an axis. pressing follows the pointer, and input follows pressing,
/// either at once or ramped.
/// </summary>
public class RCCUIController : MonoBehaviour , IPointerDownHandler ,IPointerUpHandler  {

	public float input;
    public bool pressing , instant_response , effect_input ,negative_input ;
    public string Axis_to_change;
	
	public float sensitivity = 3f;
	private float last_input;

	public void OnPointerDown (PointerEventData eventData) {
		pressing = true;
	}
	
	public void OnPointerUp (PointerEventData eventData) {
		pressing = false;
	}
	
	// Update is called once per frame
	void Update () {
		if (instant_response){
			if (pressing){
				input = 1f;
			} else {
				input = 0f;
			}
		} else {
			if (pressing){
				// With sensitivity 3, input goes from 0 to 1 in about 0.33 s.
				input += Time.deltaTime * sensitivity;
			}
			else {
				input -= Time.deltaTime * sensitivity;
			}
			
			if (input < 0f){
				input = 0f;
			}
			
			if (input > 1f){
				input = 1f;
			}
		}
		
		
		// The axis is written while input is above zero, and once more on the frame it falls to
		// zero, so a control at rest leaves a shared axis to the other control.
		if (effect_input && (input > 0 || last_input > 0)){
            if (negative_input)
            {
                UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis(Axis_to_change, -1 * input);
            }
            else UnityStandardAssets.CrossPlatformInput.CrossPlatformInputManager.SetAxis(Axis_to_change, input);

        }
		last_input = input;

	}
}
