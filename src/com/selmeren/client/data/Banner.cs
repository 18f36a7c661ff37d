/*
 * Holds a promotional banner's image, action and visibility, along with its on-screen view. The
 * constructor turns a visibility string into a bit mask, and getCurrentPlayerVisibility builds a
 * mask for the local player. doAction runs the action string. BannerView wraps the serialized
 * button, image and particle effect.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.content.dialogs.wallet;
using com.selmeren.client.data.room;
using com.selmeren.client.gui.ugui;
using System;
using Logger = com.selmeren.util.Logger;
namespace com.selmeren.client.data {
	public class Banner {
		private const int VISIBILITY_ALL = 1;
		private const int VISIBILITY_NONPAYER = 2;
		private const int VISIBILITY_NORMAL = 4;
		private const int VISIBILITY_VIP = 8;
		private const int VISIBILITY_SVIP = 16;
		
		public readonly string img;
		public readonly string action;
		public readonly int visibility;

		protected Banner(string img, string action, string visibility) {
			this.img = img;
			this.action = action;
			// Matching ignores case and skips unknown words, so "All, VIP" gives 1 | 8 = 9, while
			// an empty string sets no flags.
			foreach (string v in Regex.Split(visibility.ToLower(), "[, ]+")) {
				switch (v) {
				case "all": this.visibility |= VISIBILITY_ALL; break;
				case "nonpayer": this.visibility |= VISIBILITY_NONPAYER; break;
				case "normal": this.visibility |= VISIBILITY_NORMAL; break;
				case "vip": this.visibility |= VISIBILITY_VIP; break;
				case "svip": this.visibility |= VISIBILITY_SVIP; break;
				}
			}
		}

		public virtual void doAction() {
			if (Env.IsReconnecting()){
				return;
			}
			// "deposit" is compared exactly as given, while the prefixed forms below are
			// lowercased first.
			if (action == "deposit") {
				Env.GetClient().ShowWalletDialog(false, false, WalletDialog.dialogs.COINS);
			}else if (action.IndexOf(":", StringComparison.Ordinal) > 0) {
				// For "port:12" this yields ["port", "12"] and switches to room 12 if the room
				// list has it. The javascript argument is passed on lowercased.
				string[] s = Regex.Split(action.ToLower(), "[: ]+");
				switch (s[0]) {
				case "port":
					Room r = Env.GetRoomList().getRoom(Convert.ToInt32(s[1]));
					if (r != null) {
						Env.GetClient().listener.SwitchRoom(r, false, true);
					}
					break;
				case "javascript":
					Env.InvokeLaterJSFunction(s[1]);
					break;
				default:
					Logger.warn("[Banner] unknown action - " + action);
					break;
				}
			}else {
				Logger.warn("[Banner] unknown action - " + action);
			}
		}

		public static int getCurrentPlayerVisibility() {
			// Every player gets the ALL bit, so a non-payer with no VIP options gets 1 | 2 | 4 =
			// 7.
			int bitFlag = VISIBILITY_ALL;
			if (Env.GetBoolean(DefaultKeySet.NONPAYER, false)) {
				bitFlag |= VISIBILITY_NONPAYER;
			}

			// SVIP players and admins get both the SVIP and VIP bits, and NORMAL is set only when
			// neither VIP branch applies.
			if (Env.GetMe().isSVip() || Env.GetMe().isAdmin()) {
				bitFlag |= VISIBILITY_SVIP | VISIBILITY_VIP;
			}else if (Env.GetMe().hasVipOptions()) {
				bitFlag |= VISIBILITY_VIP;
			}else {
				bitFlag |= VISIBILITY_NORMAL;
			}

			return bitFlag;
		}
	}

	public class BannerView : com.selmeren.client.gui.ugui.RectTransformPanel {
		[SerializeField]
		private Button button;

		[SerializeField]
		private DynamicMultiImage bannerImage;

		[SerializeField]
		private GameObject particleEffect;

		public void SetEffectEnabled(bool enabled) {
			particleEffect.SetActive(enabled);
		}

		public void SetSpriteName(string spriteName) {
			this.bannerImage.SetSpriteName(spriteName);
		}

		public void OnClick(UnityEngine.Events.UnityAction callback) {
			// Each call adds another listener rather than replacing earlier ones.
			this.button.onClick.AddListener(callback);
		}

		public bool ContainsSpriteName(string spriteName) {
			if (this.bannerImage.GetSpritesNames ().Contains (spriteName)) {
				return true;
			};
			Logger.warn("BannerView sprite: " + spriteName + " not found!");
			return false;
		}
	}
}
