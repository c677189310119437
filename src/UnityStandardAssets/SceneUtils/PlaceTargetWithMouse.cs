using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    // Very simple script that will place the script holder where the mouse raycasts to on click. Useful for placement of the third person controller.
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;    // the y position offset for where the point is placed


        // Update is called once per frame
        private void Update()
        {
            if (Input.GetMouseButtonDown(0))
            {
                Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
                RaycastHit hit;

                // A click that hits no collider leaves the holder where it is and sends nothing.
                if (!Physics.Raycast(ray, out hit)) return;

                // The offset follows the hit normal. On flat ground that is 1.5 up, but on a wall
                // it is sideways.
                transform.position = hit.point + hit.normal * surfaceOffset;
                if (setTargetOn != null)
                {
                    setTargetOn.SendMessage("SetTarget", transform);
                }
            }
        }
    }
}
