using UnityEngine;
using UnityEngine.UI;         // required when using UI elements.

public class CameraSwitch : MonoBehaviour
{
    public GameObject[] objects;        // A reference to the gameobjects to switch between.
    public Text text;					// reference to the text to change the camera name.

    // private internal references
    private int m_CurrentActiveObject;  // the index of which child is currently being shown.

    // when the canvas is enabled (activated) it will display the same camera name as is currently being viewed.
    private void OnEnable()
    {
        // Before any switch the index is 0, so this shows the first object's name. The objects
        // array must not be empty.
        text.text = objects[m_CurrentActiveObject].name;
    }

    // this is used by the button prefabricated to accept the user's response.
    public void NextCamera()
    {
        // Cycle through the objects: if we exceed objects length, it returns to the first object.  Otherwise it picks the next object.
        int nextactiveobject = m_CurrentActiveObject + 1 >= objects.Length ? 0 : m_CurrentActiveObject + 1;

        // Cycle through the objects: enable the next one, disable all others.  This ensures that only one of them is active at any given time.
        for (int i = 0; i < objects.Length; i++)
        {
            // Only this loop sets activation, so an object enabled elsewhere is switched off on
            // the next call.
            objects[i].SetActive(i == nextactiveobject);
        }

        // save the current active object for the next time the NextCamera() function is called.
        m_CurrentActiveObject = nextactiveobject;

        // update the text.
        text.text = objects[m_CurrentActiveObject].name;
    }
}
