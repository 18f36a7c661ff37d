// Stand-in for Unity's UnityEngine.UI.HorizontalLayoutGroup (children are not arranged).
namespace UnityEngine.UI
{
    public class HorizontalLayoutGroup : HorizontalOrVerticalLayoutGroup
    {
    }
}
