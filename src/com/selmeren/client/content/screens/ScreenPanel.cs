/*
 * Holds a list of screens, each a RectTransform tagged with a ScreenType2, and keeps at most one
 * of them selected and shown. setScreen registers a transform and stretches it into the panel.
 * show moves the selection to a type and hides the rest. removeScreen drops a type, and
 * setScreenSoftVisible moves screens along Z without changing the selection. The Screen helper
 * hides the main GAME screen by pushing it far back on Z instead of deactivating it.
 */
using System.Collections.Generic;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.screens {
	public sealed class ScreenPanel : RectTransformPanel {
		private readonly List<Screen> screens = new List<Screen>();
		private ScreenType2 defaultScreen;

		private Screen selected;

		public static ScreenPanel Create(ScreenType2 defaultScreen = null, string name = null) {
			var panel = GameObjectUtils.CreateWithComponent<ScreenPanel>(name);
			panel.defaultScreen = defaultScreen;
			return panel;
		}

		/// <summary>
		/// If the panel is currently showing the old default, it switches to the new default before
		/// storing it. If the new default has no registered screen, show finds no match and the old
		/// screen stays selected.
		/// </summary>
		public void setDefaultScreen(ScreenType2 defaultScreen) {
			if (this.defaultScreen != defaultScreen) {
				if (selected != null && selected.type == this.defaultScreen && hasScreenType(this.defaultScreen)) {
					show(defaultScreen);
				}
				this.defaultScreen = defaultScreen;
			}
		}
		
		/// <summary>
		/// The same transform is ignored if added twice. This check matches by transform, not by
		/// type, so two screens may share a type.
		/// </summary>
		public void setScreen(RectTransform p, ScreenType2 type) {
			for (var i = 0; i < screens.Count; i++) {
				var screen = screens[i];
				if (screen.comp == p) {
					return;
				}
			}
			// The Screen is built before the transform is reparented, so its saved Z is read
			// before AddChildAndReset runs.
			var s = new Screen(type, p);
			screens.Add(s);
			RectTransform.AddChildAndReset(p, AnchorVertical.Stretch, AnchorHorizontal.Stretch);

			// The first screen registered is always shown, and a later screen is shown only if its
			// type is the default. Any other screen is hidden.
			if (selected == null || type == defaultScreen) {
				show(type);
			} else {
				s.Hide();
			}
		}

		/**
         * Remove specified type screen from collection
         */
		public void removeScreen(ScreenType2 type) {
			// Only the first screen of this type is dropped. Its transform stays a child of the
			// panel, and if it is the selected one, it is hidden and the selection is cleared.
			for (var i = 0; i < screens.Count; i++) {
				var screen = screens[i];
				if (screen.type == type) {
					screens.RemoveAt(i);
					if (screen == selected) {
						selected.Hide();
						selected = null;
					}
					break;
				}
			}
		}

		/// <summary>
		/// This returns true at once if the type is already selected. Otherwise every screen is
		/// visited, and when several share the type the last one becomes selected. For example,
		/// with A and B both of type T and C selected, C is hidden, then A is shown and hidden
		/// again, and B ends up shown. With no match it returns false, and the old selection stays
		/// shown.
		/// </summary>
		public bool show(ScreenType2 type) {
			if (selected == null || selected.type != type) {
				var present = false;
				for (var i = 0; i < screens.Count; i++) {
					var screen = screens[i];
					if (screen.type == type) {
						if (selected != null) {
							selected.Hide();
						}
						selected = screen;
						selected.Show();
						present = true;
					} else if (screen != selected) {
						screen.Hide();
					}
				}

				updateShadow();
				return present;
			}

			return true;
		}

		/// <summary>
		/// This scans backwards, but the answer is the same as a forward scan.
		/// </summary>
		public bool hasScreenType(ScreenType2 type) {
			for (var i = screens.Count - 1; i >= 0; --i) {
				var screen = screens[i];
				if (screen.type == type) {
					return true;
				}
			}

			return false;
		}

		//return null if no components present
		public ScreenType2 getVisibleScreenType() {
			if (selected == null) {
				return null;
			} else {
				return selected.type;
			}
		}

		private void updateShadow() {
            
		}
        
		/// <summary>
		/// Every screen of the type is affected, including unselected ones, and only their Z
		/// position changes.
		/// </summary>
		public void setScreenSoftVisible(bool visible, ScreenType2 type) {
			for (var i = 0; i < screens.Count; i++) {
				var screen = screens[i];
				if (screen.type == type) {
					screen.SetSoftVisible(visible);
				}
			}
		}
	}

	/**
     * This holds together all data about specific screen.
     * Not to be used outside ScreenPanel class!
     */
	sealed class Screen {
		public const int INVISIBLE_Z_POSITION = -32000;

		/// <summary>
		/// The Z position is recorded once at construction. Show and SetSoftVisible restore it.
		/// </summary>
		private readonly float originalZposition;
		public readonly RectTransform comp;
		public readonly ScreenType2 type;

		public Screen(ScreenType2 type, RectTransform comp) {
			this.type = type;
			this.comp = comp;
			originalZposition = comp.transform.position.z;
		}

		/// <summary>
		/// A GAME screen stays active and is only moved to INVISIBLE_Z_POSITION. Every other type
		/// is hidden with SetVisible(false).
		/// </summary>
		public void Hide() {

            if (type == main.MainScreenType.GAME) {
				comp.transform.SetLocalZ(INVISIBLE_Z_POSITION);
			} else {
				comp.SetVisible(false);
			}
		}

		/// <summary>
		/// A GAME screen is first reactivated if needed, since setScreenSoftVisible never
		/// deactivates it but other code might. Its Z is then restored.
		/// </summary>
		public void Show() {
			if (type == main.MainScreenType.GAME) {
				if (!comp.IsVisible()) {
					comp.SetVisible(true);
				}
				comp.transform.SetLocalZ(originalZposition);
			} else {
				comp.SetVisible(true);
			}
		}

		public void SetSoftVisible(bool visible) {
			comp.transform.SetLocalZ(visible ? originalZposition : INVISIBLE_Z_POSITION);
		}
	}
}
