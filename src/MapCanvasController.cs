using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

[AddComponentMenu("MiniMap/Map canvas controller")]
public class MapCanvasController : MonoBehaviour
{
    public Transform playerTransform;                                               // the map is centred on this transform.
    public float radarDistance = 50;                                                // world distance shown at the edge of the inner map.
    public InnerMap innerMap;
    public MapArrow mapArrow;
    public MarkerGroup markerGroup;
    private List<MapMarker> markers = new List<MapMarker>();

    // Gives the marker an icon under the marker group.
    public void add_marker(MapMarker marker)
    {
        GameObject icon = new GameObject(marker.name + "_icon");
        icon.AddComponent<RectTransform>().parent = markerGroup.MarkerGroupRect;
        marker.markerImage = icon.AddComponent<Image>();
        markers.Add(marker);
    }

    void LateUpdate()
    {
        if (!playerTransform)
        {
            return;
        }
        // The map keeps north up; the arrow turns clockwise with the player's heading.
        mapArrow.rotate(Quaternion.Euler(0, 0, -playerTransform.eulerAngles.y));
        float radius = innerMap.getMapRadius();
        foreach (MapMarker marker in markers)
        {
            Vector3 offset = marker.transform.position - playerTransform.position;
            Vector3 icon_position = new Vector3(offset.x, offset.z, 0) * (radius / radarDistance);
            // Markers beyond radarDistance are held at the edge of the map.
            if (icon_position.magnitude > radius)
            {
                icon_position = icon_position * (radius / icon_position.magnitude);
            }
            marker.markerImage.transform.localPosition = icon_position;
            marker.markerImage.sprite = marker.markerSprite;
        }
    }
}
