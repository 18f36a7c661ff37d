// Stand-in for Unity's UnityEngine.UI.VerticalLayoutGroup (children are not arranged).
namespace UnityEngine.UI
{
    public class VerticalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
