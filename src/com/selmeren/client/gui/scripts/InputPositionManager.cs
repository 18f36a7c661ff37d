using UnityEngine;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Remembers where the last touch or mouse press was, for code that asks whether the input
    /// was inside a rectangle after the press is over.
    /// </summary>
    public class InputPositionManager : MonoBehaviour
    {
        public static Vector2 LastInputPos { get; private set; }

        private void Update()
        {
            if (Input.touchCount > 0)
            {
                LastInputPos = Input.GetTouch(0).position;
            }
            else if (Input.GetMouseButton(0) || Input.GetMouseButtonDown(0))
            {
                Vector3 p = Input.mousePosition;
                LastInputPos = new Vector2(p.x, p.y);
            }
        }
    }
}
