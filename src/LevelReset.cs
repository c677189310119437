using UnityEngine;
using UnityEngine.EventSystems;

//This is a super basic script that lets a button reload the Application 

public class LevelReset : MonoBehaviour, IPointerClickHandler
{

    public void OnPointerClick(PointerEventData data)
    {

        // Loads the currently loaded scene again by its name, asynchronously.
        Application.LoadLevelAsync(Application.loadedLevelName);

    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
