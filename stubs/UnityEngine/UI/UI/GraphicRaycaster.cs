// Stand-in for Unity's UnityEngine.UI.GraphicRaycaster: marks a canvas whose graphics take
// pointer events. The stand-in's taps (UnityEngine.UI.ScreenText.Tap) name their target, so no
// ray is cast.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        protected override void Awake()
        {
            base.Awake();
            if (UIComponents.Find<Canvas>(gameObject) == null)
                gameObject.AddComponent<Canvas>();
        }
    }
}
