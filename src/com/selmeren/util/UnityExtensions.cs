/*
 * Extension methods for uGUI and TextMeshPro graphics, buttons, toggles, components and game
 * objects. The text setters and getters try TextMeshProUGUI first and fall back to legacy Text, so
 * one call works for either kind of label. Visibility helpers map to GameObject activity, and
 * child lookups take Transform.Find paths. Positions take y measured downward and negate it.
 */
using System;
using com.selmeren.client.gui.unity;
using UnityEngine;
using com.selmeren.client;
using TMPro;
using UnityEngine.Events;
using UnityEngine.UI;


namespace com.selmeren.util
{
	public static class GraphicExtensions
	{
		public static void SetText(this Graphic t, string text) {
			if (t == null) {
				return;
			}
			// A Graphic that is neither a TextMeshProUGUI nor a Text is left unchanged.
			TextMeshProUGUI tt = t as TextMeshProUGUI;
			if (tt != null) {
				tt.text = text;
				return;
			}
			
			Text tot = t as Text;
			if (tot != null) {
				tot.text = text;
			}
		}

		public static string GetText(this Graphic t) {

			TextMeshProUGUI tt = t as TextMeshProUGUI;
			if (tt != null) {
				return tt.text;
			}
			
			Text tot = t as Text;
			if (tot != null) {
				return tot.text;
			}
			// Null both when the graphic is not a text type and when it is null itself, since both
			// casts then yield null.
			return null;
			
		}
	}

	public static class TextMeshProExtensions
	{
		public static void SafeSetText(this TextMeshProUGUI label, string txt)
		{
			// A null txt leaves the label's current text in place rather than clearing it.
			if (label != null && txt != null)
			{
				label.text = txt;
			}
		}
	}

	public static class ComponentExtensions  {

		public static void SetVisible(this Component g, bool visible) {
			g.gameObject.SetActive(visible);
		}
		
		public static bool IsVisibleInHierarchy(this Component g) {
			return g.gameObject.activeInHierarchy;
		}
		
		public static bool IsVisible(this Component g) {
			return g.gameObject.activeSelf;
		}
		
		public static void SetVisible(this Component obj, string child, bool visible) {
			// Find takes a slash-separated path relative to this transform, and unlike GetChild,
			// its result is used without a null check.
			obj.transform.Find(child).gameObject.SetVisible(visible);
		}

		public static T GetChild<T>(this Component obj, string child) where T : Component {
			Transform tr = obj.transform.Find(child);
			if (tr == null) {
				return null;
			}
			// Null when the path matches nothing or the found child has no T component.
			return tr.GetComponent<T>();
		}
		
		public static bool IsNullOrDestroyed(this object value)
		{		
			// Equals is virtual, so a destroyed UnityEngine.Object, which compares equal to null,
			// is caught even though the parameter is typed object and == would only compare
			// references here.
			return object.ReferenceEquals(value, null) || value.Equals(null);
		}

		public static bool IsDestroyedAndNotNull(this object value)
		{		
			// True for a non-null reference whose Equals(null) holds, such as a component
			// reference still kept after Destroy.
			return !object.ReferenceEquals(value, null) && value.Equals(null);
		}
		
		public static bool IsDestroyed(this object value)
		{		
			// The value itself must not be null, because Equals is called on it directly.
			return value.Equals(null);
		}
	}

	public static class GameObjectExtensions  {

		public static void SetVisible(this GameObject g, bool visible) {
			g.SetActive(visible);
		}

		public static bool IsVisibleInHierarchy(this GameObject g) {
			return g.activeInHierarchy;
		}

		public static bool IsVisible(this GameObject g) {
			return g.activeSelf;
		}

		public static void SetVisible(this GameObject obj, string child, bool visible) {
			obj.transform.Find(child).gameObject.SetVisible(visible);
		}

		public static bool IsVisible(this GameObject obj, string child) {
			return obj.transform.Find(child).gameObject.IsVisible();
		}

		public static T GetChild<T>(this GameObject obj, string child) where T : Component {
			Transform tr = obj.transform.Find(child);
			if (tr == null) {
				return null;
			}
			return tr.GetComponent<T>();
		}
		
		public static T GetOrAddComponent<T>(this GameObject ob) where T:Component {
			// An existing T is returned as is, so repeated calls do not add duplicate components.
			T component = ob.GetComponent<T>();
			if (component == null) {
				component = ob.AddComponent<T>();
			}
			return component;
		}		

		public static void SetLocation(this GameObject go, float x, float y) {
			// y is negated and the current z is kept, e.g. SetLocation(5, 10) on an object at z 2
			// gives (5, -10, 2).
			go.transform.localPosition = new Vector3(x, -y, go.transform.localPosition.z);
		}

		// z here is the layer index. The greater the value of a lower index, it goes to the back.
		public static void SetLocation(this GameObject go, float x, float y, float layer) {
			// z becomes the negated layer, so a layer of 3 gives z = -3.
			go.transform.localPosition = new Vector3(x, -y, -layer);
		}
		
		public static void SetTextByKeySetKey(this TextMeshProUGUI label, string key) { 
			if (label != null)
			{
				// The text comes from Env.GetString for the key, and a null label is skipped.
				label.text = Env.GetString(key);
			}
		}		
	}

	public static class ButtonExtensions {

		private static Text GetLabel(this Button b) {
			// Passing true includes inactive children in the search, and the first Text found is
			// used.
			return b.GetComponentInChildren<Text>(true);
		}
		
		
		private static TextMeshProUGUI GetLabelTMPro(this Button b) {
			return b.GetComponentInChildren<TextMeshProUGUI>(true);
		}
		
		public static void SetText(this Button b, string text) {
			if (b == null) {
				return;
			}

			// A TextMeshPro label takes precedence, and the legacy Text is set only when no
			// TextMeshProUGUI exists under the button.
			TextMeshProUGUI label = GetLabelTMPro(b);
			if (label != null)
			{
				label.text = text;
				return;
			}

			Text t = GetLabel(b);
			if (t != null) {
				t.text = text;
			}
		}
		
		public static string GetText(this Button b) {
			
			TextMeshProUGUI label = GetLabelTMPro(b);
			if (label != null)
			{
				return label.text;
			}
			
			Text t = GetLabel(b);
			if (t != null) {
				return t.text;
			}
			return null;
		}
				
		public static void AddHotKeyToButton(this Button button, KeyCode key, bool forceHide = false, KeyBinder.ExecuteSetting executeMode = KeyBinder.ExecuteSetting.CLIENT, Action customAction = null)
		{
			// Forwards to KeyBinder with the same defaults and the caller's key.
			KeyBinder.AddHotKeyToButton(button, key, forceHide, executeMode, customAction);
		}

		public static void AddBackHotKeyToButton(this Button button, bool forceHide = false, KeyBinder.ExecuteSetting executeMode = KeyBinder.ExecuteSetting.CLIENT, Action customAction = null)
		{
			// Binds KeyCode.Escape, which Unity also raises for the Android back button.
			KeyBinder.AddHotKeyToButton(button, KeyCode.Escape, forceHide, executeMode, customAction);
		}

		public static void ResetEvents(this Button button){
			if (button != null) {
				// RemoveAllListeners drops listeners added at runtime through AddListener, while
				// those set up in the inspector stay.
				button.onClick.RemoveAllListeners();				
			}
		}

		public static void AddOnClickListenerSafe(this Button button, UnityAction listener)
		{
			if (button != null)
			{
				button.onClick.AddListener(listener);
			}
		}
	}

	public static class ToggleObjectExtensions {
		
		private static Text[] GetLabel(this com.selmeren.client.gui.ugui.ToggleObject b) {
			return b.GetComponentsInChildren<Text>(true);
		}
		
		
		private static TextMeshProUGUI[] GetLabelTMPro(this com.selmeren.client.gui.ugui.ToggleObject b) {
			return b.GetComponentsInChildren<TextMeshProUGUI>(true);
		}
		
		public static void SetText(this com.selmeren.client.gui.ugui.ToggleObject b, string text) {
			if (b == null) {
				return;
			}

			// Every TextMeshPro label under the toggle gets the text, inactive ones included;
			// legacy Text labels are set only when there are no TextMeshPro labels at all.
			TextMeshProUGUI[] tmj = GetLabelTMPro(b);

			if (tmj.Length > 0)
			{
				foreach (TextMeshProUGUI label in tmj)
				{
					label.text = text;
				}
				return;
			}

			Text [] tj = GetLabel(b);
			if (tj.Length > 0) {
				foreach (Text label in tj)
				{
					label.text = text;
				}
			}
		}		
	} 

}
