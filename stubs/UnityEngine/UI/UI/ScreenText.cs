// Part of the UnityEngine.UI stand-in (not a Unity API): the stand-in's screen. Nothing is drawn;
// Print gives the active objects under the root canvases as text, and Tap, Type and Drag play a
// finger's tap on an object, the on-screen keyboard's text and a drag of a scrollbar, as Unity's
// EventSystem and InputField handle them on a phone. host/ and the tests call these.
//
// A path names an object by the names from its root canvas down, "Main Canvas/JRootPane/ok".
// Where active siblings share a name, Print numbers them from 0 as "name[1]"; a path may use that
// form, or the plain name for the last of them. A path that does not start at a root canvas
// matches the end of a printed path. Of several matches the last printed one is taken: Unity
// draws it on top.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;
using TMPro;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;

namespace UnityEngine.UI
{
    public static class ScreenText
    {
        private static readonly Regex IndexedName = new Regex(@"^(.*)\[(\d+)\]$");

        /// <summary>
        /// One line per active object under the root canvases, indented two spaces a level: its
        /// name, then what it carries: "text" (Text, TMP), [button], [x] or [ ] (Toggle),
        /// [input "text"], [slider v], [scrollbar v], [dropdown i "option"], &lt;sprite&gt; (Image),
        /// [tap] (another pointer handler); ", off" marks a control that is not interactable and
        /// (alpha 0) a CanvasGroup that hides its subtree.
        /// </summary>
        public static string Print()
        {
            var sb = new StringBuilder();
            foreach (GameObject canvas in RootCanvases())
                PrintTree(sb, canvas, canvas.name, 0);
            return sb.ToString();
        }

        /// <summary>
        /// Taps the object at the path: pointer down, up and click as Unity's input module sends
        /// them (so a Button clicks and a Toggle toggles when interactable), with the selection
        /// moved as a touch moves it. A tap on an object under a CanvasGroup that lets rays pass
        /// lands on the object behind it (its parent). False when no active object has the path
        /// or nothing there takes the tap.
        /// </summary>
        public static bool Tap(string path)
        {
            GameObject go = Resolve(path);
            if (go == null)
                return false;
            return TapObject(go);
        }

        /// <summary>
        /// Types into the InputField at the path as on a phone: a tap focuses it when it is not
        /// focused, the keyboard's text then replaces its text (through onValidateInput and
        /// characterLimit; onValueChanged), and Done ends the edit (onEndEdit). False when there
        /// is no such field or it does not take the focus.
        /// </summary>
        public static bool Type(string path, string text)
        {
            GameObject go = Resolve(path);
            InputField field = UIComponents.Find<InputField>(go);
            if (field == null || !field.isActiveAndEnabled)
                return false;
            if (!field.isFocused)
                TapObject(go);
            if (!field.isFocused)
                return false;
            field.ReceiveKeyboardText(text ?? string.Empty);
            field.KeyboardDone();
            return true;
        }

        /// <summary>
        /// Drags the handle of the Scrollbar at the path to the value (0..1), as a finger moves it:
        /// through the values between, in ten steps (onValueChanged each). False when there is no
        /// such scrollbar or it is not interactable.
        /// </summary>
        public static bool Drag(string path, float value)
        {
            GameObject go = Resolve(path);
            Scrollbar bar = go == null ? null : UIComponents.Find<Scrollbar>(go);
            if (bar == null || !bar.isActiveAndEnabled || !bar.IsInteractable())
                return false;
            float from = bar.value;
            for (int i = 1; i <= 10; i++)
                bar.value = from + (value - from) * i / 10f;
            return true;
        }

        // --- printing ---

        private static List<GameObject> RootCanvases()
        {
            var found = new List<GameObject>();
            foreach (GameObject root in SceneManager.GetActiveScene().GetRootGameObjects())
                CollectRootCanvases(root, found);
            return found;
        }

        private static void CollectRootCanvases(GameObject go, List<GameObject> found)
        {
            if (!go.activeInHierarchy)
                return;
            Canvas canvas = UIComponents.Find<Canvas>(go);
            if (canvas != null && canvas.isRootCanvas)
            {
                found.Add(go);
                return;
            }
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
                CollectRootCanvases(t.GetChild(i).gameObject, found);
        }

        private static void PrintTree(StringBuilder sb, GameObject go, string label, int depth)
        {
            sb.Append(' ', depth * 2).Append(label).Append(Describe(go)).Append('\n');
            foreach (KeyValuePair<string, GameObject> child in ActiveChildren(go))
                PrintTree(sb, child.Value, child.Key, depth + 1);
        }

        /// <summary>The active children with the labels that paths use ("name" or "name[i]").</summary>
        private static List<KeyValuePair<string, GameObject>> ActiveChildren(GameObject go)
        {
            var children = new List<GameObject>();
            var counts = new Dictionary<string, int>();
            Transform t = go.transform;
            for (int i = 0; i < t.childCount; i++)
            {
                GameObject child = t.GetChild(i).gameObject;
                if (!child.activeSelf)
                    continue;
                children.Add(child);
                int n;
                counts.TryGetValue(child.name, out n);
                counts[child.name] = n + 1;
            }

            var result = new List<KeyValuePair<string, GameObject>>();
            var seen = new Dictionary<string, int>();
            foreach (GameObject child in children)
            {
                string label = child.name;
                if (counts[child.name] > 1)
                {
                    int index;
                    seen.TryGetValue(child.name, out index);
                    seen[child.name] = index + 1;
                    label = child.name + "[" + index + "]";
                }
                result.Add(new KeyValuePair<string, GameObject>(label, child));
            }
            return result;
        }

        private static string Describe(GameObject go)
        {
            var sb = new StringBuilder();
            bool selectable = false;
            bool tappable = false;
            foreach (Component c in go.GetComponents<Component>())
            {
                var behaviour = c as Behaviour;
                if (behaviour != null && !behaviour.enabled)
                    continue;

                if (c is Text)
                    sb.Append(' ').Append(Quote(((Text) c).text));
                else if (c is TMP_Text)
                    sb.Append(' ').Append(Quote(((TMP_Text) c).text));
                else if (c is Image && ((Image) c).sprite != null)
                    sb.Append(" <").Append(((Image) c).sprite.name).Append('>');
                else if (c is CanvasGroup && ((CanvasGroup) c).alpha <= 0f)
                    sb.Append(" (alpha 0)");
                else if (c is Selectable)
                {
                    selectable = true;
                    var s = (Selectable) c;
                    string state = s.IsInteractable() ? "" : ", off";
                    if (c is Button)
                        sb.Append(" [button").Append(state).Append(']');
                    else if (c is Toggle)
                        sb.Append(((Toggle) c).isOn ? " [x" : " [ ").Append(state).Append(']');
                    else if (c is InputField)
                        sb.Append(" [input ").Append(Quote(((InputField) c).text)).Append(state).Append(']');
                    else if (c is Slider)
                        sb.Append(" [slider ").Append(Number(((Slider) c).value)).Append(state).Append(']');
                    else if (c is Scrollbar)
                        sb.Append(" [scrollbar ").Append(Number(((Scrollbar) c).value)).Append(state).Append(']');
                    else if (c is Dropdown)
                    {
                        var d = (Dropdown) c;
                        string option = d.options.Count > 0 ? d.options[Mathf.Clamp(d.value, 0, d.options.Count - 1)].text : "";
                        sb.Append(" [dropdown ").Append(d.value).Append(' ').Append(Quote(option)).Append(state).Append(']');
                    }
                }
                else if (c is IPointerClickHandler || c is IPointerDownHandler || c is IPointerUpHandler
                    || (c is MonoBehaviour && Messages.FindMethod(c.GetType(), "OnMouseDown") != null))
                    tappable = true;
            }
            if (tappable && !selectable)
                sb.Append(" [tap]");
            return sb.ToString();
        }

        private static string Quote(string text)
        {
            return "\"" + (text ?? "").Replace("\\", "\\\\").Replace("\"", "\\\"").Replace("\r", "").Replace("\n", "\\n") + "\"";
        }

        private static string Number(float value)
        {
            return value.ToString("0.###", CultureInfo.InvariantCulture);
        }

        // --- paths ---

        private static GameObject Resolve(string path)
        {
            if (string.IsNullOrEmpty(path))
                return null;
            string[] parts = path.Trim('/').Split('/');

            List<GameObject> canvases = RootCanvases();
            for (int i = canvases.Count - 1; i >= 0; i--)
            {
                GameObject found = Walk(canvases[i], canvases[i].name, parts, 0);
                if (found != null)
                    return found;
            }

            // The end of a printed path; the last match is drawn on top.
            GameObject last = null;
            foreach (GameObject canvas in RootCanvases())
                FindLastBySuffix(canvas, new List<string> { canvas.name }, parts, ref last);
            return last;
        }

        /// <summary>
        /// The object at the path under go; a part names a child by its printed label or, of
        /// several children of that name, the last one.
        /// </summary>
        private static GameObject Walk(GameObject go, string label, string[] parts, int index)
        {
            if (!Matches(label, parts[index]))
                return null;
            if (index == parts.Length - 1)
                return go;
            List<KeyValuePair<string, GameObject>> children = ActiveChildren(go);
            for (int i = children.Count - 1; i >= 0; i--)
            {
                GameObject found = Walk(children[i].Value, children[i].Key, parts, index + 1);
                if (found != null)
                    return found;
            }
            return null;
        }

        private static bool Matches(string label, string part)
        {
            return part == label || part == StripIndex(label);
        }

        private static void FindLastBySuffix(GameObject go, List<string> labels, string[] parts, ref GameObject last)
        {
            if (labels.Count >= parts.Length)
            {
                bool ok = true;
                for (int i = 0; i < parts.Length && ok; i++)
                    ok = Matches(labels[labels.Count - 1 - i], parts[parts.Length - 1 - i]);
                if (ok)
                    last = go;
            }
            foreach (KeyValuePair<string, GameObject> child in ActiveChildren(go))
            {
                labels.Add(child.Key);
                FindLastBySuffix(child.Value, labels, parts, ref last);
                labels.RemoveAt(labels.Count - 1);
            }
        }

        private static string StripIndex(string label)
        {
            Match m = IndexedName.Match(label);
            return m.Success ? m.Groups[1].Value : label;
        }

        // --- the tap ---

        private static bool TapObject(GameObject go)
        {
            if (go == null || !go.activeInHierarchy)
                return false;

            GameObject passing = UIComponents.RaycastPassingRoot(go);
            if (passing != null)
            {
                Transform behind = passing.transform.parent;
                if (behind == null)
                    return false;
                go = behind.gameObject;
            }

            EventSystem eventSystem = EventSystem.current;
            Vector2 position = ScreenPosition(go);
            var pointer = new PointerEventData(eventSystem)
            {
                pointerId = 0,
                position = position,
                pressPosition = position,
                eligibleForClick = true,
                clickCount = 1,
                clickTime = Time.unscaledTime,
                button = PointerEventData.InputButton.Left
            };

            // The engine sees the finger down during the next frame.
            Input.SetPointer(position);
            Input.QueueKey(KeyCode.Mouse0);

            // Press: the selection leaves what the touch does not select, the pointer enters,
            // and the first object upwards that takes pointer down (or else click) is pressed.
            if (eventSystem != null)
            {
                GameObject selectHandler = ExecuteEvents.GetEventHandler<ISelectHandler>(go);
                if (selectHandler != eventSystem.currentSelectedGameObject)
                    eventSystem.SetSelectedGameObject(null, pointer);
            }

            for (Transform t = go.transform; t != null; t = t.parent)
                ExecuteEvents.Execute(t.gameObject, pointer, ExecuteEvents.pointerEnterHandler);
            pointer.pointerEnter = go;

            GameObject pressed = ExecuteEvents.ExecuteHierarchy(go, pointer, ExecuteEvents.pointerDownHandler);
            if (pressed == null)
                pressed = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            pointer.pointerPress = pressed;
            pointer.rawPointerPress = go;

            pointer.pointerDrag = ExecuteEvents.GetEventHandler<IDragHandler>(go);
            if (pointer.pointerDrag != null)
                ExecuteEvents.Execute(pointer.pointerDrag, pointer, ExecuteEvents.initializePotentialDrag);

            // Release: pointer up to the pressed object, a click where press and release meet,
            // then the pointer leaves.
            ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerUpHandler);
            GameObject clickHandler = ExecuteEvents.GetEventHandler<IPointerClickHandler>(go);
            bool clicked = false;
            if (pointer.pointerPress == clickHandler && pointer.eligibleForClick && clickHandler != null)
                clicked = ExecuteEvents.Execute(pointer.pointerPress, pointer, ExecuteEvents.pointerClickHandler);

            pointer.eligibleForClick = false;
            pointer.pointerPress = null;
            pointer.rawPointerPress = null;
            pointer.dragging = false;
            pointer.pointerDrag = null;

            ExecuteEvents.ExecuteHierarchy(pointer.pointerEnter, pointer, ExecuteEvents.pointerExitHandler);
            pointer.pointerEnter = null;

            // A script with OnMouseDown stands on a collider: Unity sends it the press and the
            // release of a touch that no UI element takes.
            if (pressed == null && !clicked)
            {
                bool mouse = false;
                foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour>())
                    if (Messages.FindMethod(b.GetType(), "OnMouseDown") != null)
                    {
                        Messages.Call(b, "OnMouseDown");
                        Messages.Call(b, "OnMouseUp");
                        Messages.Call(b, "OnMouseUpAsButton");
                        mouse = true;
                    }
                return mouse;
            }
            return true;
        }

        /// <summary>The screen point at the centre of the object's rectangle.</summary>
        private static Vector2 ScreenPosition(GameObject go)
        {
            var rt = go.transform as RectTransform;
            if (rt == null)
                return Vector2.zero;
            Vector3 world = rt.TransformPoint(rt.rect.center);
            Canvas canvas = UIComponents.FindInParents<Canvas>(go);
            if (canvas != null)
            {
                canvas = canvas.rootCanvas;
                if (canvas.renderMode != RenderMode.ScreenSpaceOverlay && canvas.worldCamera != null)
                    return canvas.worldCamera.WorldToScreenPoint(world);
            }
            return world;
        }
    }
}
