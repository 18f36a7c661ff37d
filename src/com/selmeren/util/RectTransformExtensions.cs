/*
 * Extension helpers for RectTransform that toggle activity, apply anchor presets, reparent
 * children and set size and position. The AddChild variants reparent with worldPositionStays
 * false, so the child keeps its local values. They then either reset and re-anchor the child or
 * restore the anchors it had. Positions take y measured downward and negate it into
 * anchoredPosition.
 */
using UnityEngine;

namespace com.selmeren.util
{
	public static class RectTransformExtensions  {

		public static void SetVisible(this RectTransform t, bool visible)
		{
			t.gameObject.SetActive(visible);
		}

		public static bool IsVisibleInHierarchy(this RectTransform t)
		{
			return t.gameObject.activeInHierarchy;
		}

		public static bool IsVisible(this RectTransform t)
		{
			return t.gameObject.activeSelf;
		}

		public static void Reset(this RectTransform t)
		{
			// With stretch anchors a zero sizeDelta makes the child fill the span between its
			// anchors exactly; with point anchors it collapses to zero size at the anchor.
			t.sizeDelta = Vector2.zero;
			t.anchoredPosition = Vector2.zero;
		}

		public static void SetAnchor(this RectTransform t, AnchorVertical vertical, AnchorHorizontal horizontal)
		{
			// Each branch sets one fixed anchorMin/anchorMax pair, and any combination not listed
			// falls through to the last branch, which stretches over the whole parent.
			if(vertical == AnchorVertical.Stretch && horizontal == AnchorHorizontal.Stretch)
			{
				t.anchorMin = new Vector2(0f,0f);
				t.anchorMax = new Vector2(1f,1f);
			}
			else if(vertical == AnchorVertical.Middle && horizontal == AnchorHorizontal.Center)
			{
				t.anchorMin = new Vector2(0.5f,0.5f);
				t.anchorMax = new Vector2(0.5f,0.5f);	
			}

			else if(vertical == AnchorVertical.Middle && horizontal == AnchorHorizontal.Stretch)
			{
				t.anchorMin = new Vector2(0f,0.5f);
				t.anchorMax = new Vector2(1f,0.5f);	
			}
			else if(vertical == AnchorVertical.Stretch && horizontal == AnchorHorizontal.Right)
			{
				// Stretches vertically along the parent's right edge with zero anchored width.
				t.anchorMin = new Vector2(1f,0.0f);
				t.anchorMax = new Vector2(1f,1f);	
			}
			else if(vertical == AnchorVertical.Top && horizontal == AnchorHorizontal.Center)
			{
				t.anchorMin = new Vector2(0.5f,1f);
				t.anchorMax = new Vector2(0.5f,1f);	
			}
			else if(vertical == AnchorVertical.Top && horizontal == AnchorHorizontal.Left)
			{
				t.anchorMin = new Vector2(0f,1f);
				t.anchorMax = new Vector2(0f,1f);	
			}
			else if(vertical == AnchorVertical.Top && horizontal == AnchorHorizontal.Right)
			{
				t.anchorMin = new Vector2(1f,1f);
				t.anchorMax = new Vector2(1f,1f);	
			}
			else if(vertical == AnchorVertical.Top && horizontal == AnchorHorizontal.Stretch)
			{
				t.anchorMin = new Vector2(0f,1f);
				t.anchorMax = new Vector2(1f,1f);	
			}
			else
			{
				t.anchorMin = new Vector2(0f,0f);
				t.anchorMax = new Vector2(1f,1f);		

			}
		}

		public static void AddChildAndReset(this RectTransform parent, RectTransform child, AnchorVertical vertical, AnchorHorizontal horizontal)
		{
			child.SetParent(parent, false);
			child.Reset();
			// Reset runs before SetAnchor, so the zeroed size and position are read against the
			// new anchors.
			child.SetAnchor(vertical, horizontal);
		}

		/// <summary>
		/// Without anchors given, the child is stretched over the whole parent.
		/// </summary>
		public static void AddChildAndReset(this RectTransform parent, RectTransform child)
		{
			parent.AddChildAndReset(child, AnchorVertical.Stretch, AnchorHorizontal.Stretch);
		}

		public static void AddChild(this RectTransform parent, RectTransform child, AnchorVertical vertical, AnchorHorizontal horizontal)
		{
			child.SetParent(parent, false);
			child.SetAnchor(vertical, horizontal);
		}

		public static void AddChild(this RectTransform parent, RectTransform child)
		{
			// The anchors are captured before reparenting and written back after it, so the child
			// ends with the anchors it had before the call.
			Vector2 anchorMin = child.anchorMin;
			Vector2 anchorMax = child.anchorMax;
		
			child.SetParent(parent, false);
			child.anchorMin = anchorMin;
			child.anchorMax = anchorMax;
		}

		public static void AddChild(this RectTransform parent, Transform child)
		{
			// The cast throws InvalidCastException when the child is a plain Transform rather than
			// a RectTransform.
			AddChild(parent, (RectTransform) child);
		}
		
		public static void SetHeight(this RectTransform t, int height)
		{
			// sizeDelta returns a struct copy, so the edited Vector2 has to be assigned back for
			// the change to take effect.
			Vector2 size = t.sizeDelta;
			size.y = height;
			t.sizeDelta = size;
		}

		public static void SetWidth(this RectTransform t, int width)
		{			
			Vector2 size = t.sizeDelta;
			size.x = width;
			t.sizeDelta = size;
		}

		public static void SetX(this RectTransform t, int x)
		{
			Vector2 v = t.anchoredPosition;
			v.x = x;
			t.anchoredPosition = v;
		}

		public static void SetY(this RectTransform t, int y)
		{
			Vector2 v = t.anchoredPosition;
			// y is measured downward from the anchor, so SetY(50) stores anchoredPosition.y = -50,
			// while SetX stores x unchanged.
			v.y = -y;
			t.anchoredPosition = v;	
		}
		
		public static void SetLocation(this RectTransform t, int x, int y)
		{
			// Uses the same convention as SetY, so SetLocation(10, 20) gives anchoredPosition (10,
			// -20).
			Vector2 v = new Vector2(x, -y);
			t.anchoredPosition = v;	
		}
	}
}
