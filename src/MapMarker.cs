/*
 * Registers its object with the map canvas on Start; the canvas then creates, moves and draws its
 * icon each frame.
 */
using UnityEngine;
using UnityEngine.UI;

[AddComponentMenu("MiniMap/Map marker")]
public class MapMarker : MonoBehaviour
{
    public Sprite markerSprite;                                                     // the icon shown on the map for this marker.
    public MapCanvasController mapCanvas;

    [HideInInspector]
    public Image markerImage;

    void Start()
    {
        mapCanvas.add_marker(this);
    }

    /// <summary>
    /// The icon changes at the canvas's next LateUpdate.
    /// </summary>
    public void change_sprite(Sprite sprite)
    {
        markerSprite = sprite;
    }
}
