using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Inner map")]
[RequireComponent(typeof(Image))]                                      // Only valid if attached to an Image UI element.
public class InnerMap : MonoBehaviour
{
    private RectTransform _innerMapRect;

    // Returns the RectTransform component that is attached to this gameObject.
    public RectTransform InnerMapRect
    {
        get
        {
            // Looked up once and cached for later calls.
            if (!_innerMapRect)
            {
                _innerMapRect = GetComponent<RectTransform>();
            }
            return _innerMapRect;
        }
    }

    // Determines the x-y radius of the InnerMap gameObject as determined by its RectTransform component. (Only known if the inner map is square.)
    public float getMapRadius()
    {
        Vector3[] innerCornersArray = new Vector3[4];
        InnerMapRect.GetLocalCorners(innerCornersArray);        // pupolates Vector3[] with the coordinates of the map corners from LowerLeft, UpperLeft, UpperRight, LowerRight.
        float retVal;

        // Check to see if absolute value of either x- or y-coordinate of Vector[0] (LowerLeft corner) is greater.  Return the smaller of the two.  Note this assumes that the map is square.
        if (Mathf.Abs(innerCornersArray[0].x) < Mathf.Abs(innerCornersArray[0].y))
        {
            retVal = Mathf.Abs(innerCornersArray[0].x);
        }
        else
        {
            retVal = Mathf.Abs(innerCornersArray[0].y);
        }
        return retVal;
    }
}
