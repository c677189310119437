using UnityEngine;
using UnityEngine.UI;

//----------------------------------------------------------------
// Main class
[AddComponentMenu("MiniMap/Map arrow")]
public class MapArrow : MonoBehaviour
{
    private RectTransform _arrowRect;                                               // the RectTransform of the arrow image, rotated to show the heading.


    public RectTransform ArrowRect                                                  // returns a RectTransfor for an Image.
    {
        get
        {
            if (!_arrowRect)
            {
                _arrowRect = GetComponent<RectTransform>();
                // Without a RectTransform this logs an error and returns null, and rotate then
                // throws.
                if (!_arrowRect)
                    Debug.LogError("RectTransform not found. MapArrow script must by attached to an Image.");
            }
            return _arrowRect;
        }
    }

    public void rotate(Quaternion quat)                                             // provides rotation angle.
    { 
        // Sets world rotation, not local, so the parent's rotation does not add to the given
        // heading.
        ArrowRect.rotation = quat;
    }
}
