// Part of the UnityEngine.UI stand-in (not a Unity type): component look-ups that never make a
// placeholder component, and the CanvasGroup rules that Selectables and taps share.
namespace UnityEngine.UI
{
    internal static class UIComponents
    {
        /// <summary>The component of type T that the object has, or null.</summary>
        public static T Find<T>(GameObject go) where T : class
        {
            if (go == null)
                return null;
            foreach (Component c in go.GetComponents<Component>())
            {
                T t = c as T;
                if (t != null && c != null)
                    return t;
            }
            return null;
        }

        public static T FindInParents<T>(GameObject go) where T : class
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                T found = Find<T>(t.gameObject);
                if (found != null)
                    return found;
            }
            return null;
        }

        /// <summary>
        /// False when an enabled CanvasGroup over the object turns interaction off; a group with
        /// ignoreParentGroups ends the search.
        /// </summary>
        public static bool GroupsAllowInteraction(GameObject go)
        {
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    var group = c as CanvasGroup;
                    if (group == null || !group.enabled)
                        continue;
                    if (!group.interactable)
                        return false;
                    if (group.ignoreParentGroups)
                        return true;
                }
            }
            return true;
        }

        /// <summary>
        /// The outermost object from go upwards under an enabled CanvasGroup that lets rays pass
        /// (blocksRaycasts false), or null when rays hit go.
        /// </summary>
        public static GameObject RaycastPassingRoot(GameObject go)
        {
            GameObject passing = null;
            for (Transform t = go != null ? go.transform : null; t != null; t = t.parent)
            {
                bool ignoreParents = false;
                foreach (Component c in t.gameObject.GetComponents<Component>())
                {
                    var group = c as CanvasGroup;
                    if (group == null || !group.enabled)
                        continue;
                    if (!group.blocksRaycasts)
                        passing = t.gameObject;
                    if (group.ignoreParentGroups)
                        ignoreParents = true;
                }
                if (ignoreParents)
                    break;
            }
            return passing;
        }
    }
}
