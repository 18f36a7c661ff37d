// Stand-in for TextMesh Pro's TMPro.TextMeshProUGUI, the TMP text on a canvas.
using UnityEngine.UI;

namespace TMPro
{
    public class TextMeshProUGUI : TMP_Text, ILayoutElement
    {
    }
}
