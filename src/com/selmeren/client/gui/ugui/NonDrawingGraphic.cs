using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// A graphic that draws nothing: it makes its rectangle take clicks (a raycast target)
    /// without an image.
    /// </summary>
    public class NonDrawingGraphic : Graphic
    {
    }
}
