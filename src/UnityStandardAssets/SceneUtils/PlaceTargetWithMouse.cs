using UnityEngine;

namespace UnityStandardAssets.SceneUtils
{
    public class PlaceTargetWithMouse : MonoBehaviour
    {
        public GameObject setTargetOn;
        public float surfaceOffset = 1.5f;
        // Update is called once per frame
        private void Update()
        {
            //screen position to world

            Ray ray;
            RaycastHit hit;
            // Acts only on the frame the left button goes down, not while it is held.
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }

            ray = Camera.main.ScreenPointToRay(Input.mousePosition);

            // sets the position to hit a primitive 3d object 
            if (Physics.Raycast(ray, out hit))
            {
                // Lifts the target off the hit surface along its normal, 1.5 units by default.
                transform.position = hit.point + hit.normal * surfaceOffset;
                if (setTargetOn != null)
                {
                    setTargetOn.SendMessage("SetTarget", transform);
                }
            }
        }
    }
}
