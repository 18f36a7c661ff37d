/*
 * Drives the local player's control strip: a throw button with a roll counter, an optional perks
 * button, an auto toggle, an animated score label and a timer. Create builds it from a prefab and
 * wires the button, toggle and timer events. Throw, perks and timer events are handed on to the
 * owning YAGamePanel, so GamePanel must be set before any of them fire.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.util;
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;
using Logger = com.selmeren.util.Logger;

namespace games.renranex.client.parts
{
	public sealed class YAPlayerPanel : MonoBehaviour
	{
		[SerializeField]
		Button throwButton;

		[SerializeField]
		Image throwButtonDisabled;

		[SerializeField]
		TMPro.TextMeshProUGUI throwButtonText;

		[SerializeField]
		Button perksButton;

		[SerializeField]
		TMPro.TextMeshProUGUI perksButtonText;

		[SerializeField]
		Toggle autoButton;

		[SerializeField]
		TMPro.TextMeshProUGUI scoreLabel;

		[SerializeField]
		YAAlarmClock timer;

		private YAGamePanel gamePanel;

		/// <summary>
		/// Starts at -1, so the first setScore counts up from -1 rather than from zero.
		/// </summary>
		private int score = -1;

		public static YAPlayerPanel Create()
		{
			YAPlayerPanel panel = Env.GetPrefab2 ("YAPlayerPanel", false).GetComponent<YAPlayerPanel> ();
			panel.throwButton.onClick.AddListener (panel.throwButtonPressed);
			panel.autoButton.onValueChanged.AddListener (panel.autoButtonPress);
			// When perks are disabled by config, the button gets no click listener and is hidden
			// along with its counter.
			if (Env.GetBoolean (DefaultKeySet.ENABLE_PERKS, false)) {
				panel.perksButton.onClick.AddListener (panel.perksButtonPress);
			} else {
				panel.perksButton.SetVisible(false);
				panel.perksButtonText.SetVisible(false);
				panel.perksButton.gameObject.SetActive (false);
				Logger.debug ("ENABLE_PERKS = false");
			}
			panel.timer.OnUpdate += panel.onTimerChange;
			return panel;
		}

		public void setTrowButtonEnabled(bool value)
		{
			// Disabling the Button component stops clicks, while the overlay image and gray text
			// give the disabled look.
			throwButton.enabled = value;
			throwButtonDisabled.SetVisible (!value);
			throwButtonText.color = !value ? Color.gray : Color.white;
		}

		public bool isThrowButtonEnabled()
		{
			return throwButton.enabled;
		}

		public void setRollLeft(int rollLeft)
		{
			throwButtonText.text = rollLeft.ToString ();
		}

		private void throwButtonPressed()
		{
			gamePanel.throwButtonPressed ();
		}

		public bool isAutoButtonSelected()
		{
			return autoButton.isOn;
		}

		public void setAutoButtonSelected(bool value)
		{
			autoButton.isOn = value;
		}

		public void setAutoButtonVisible(bool value)
		{
			autoButton.SetVisible (value);
		}

		private void autoButtonPress(bool value)
		{
			Logger.debug ("PRESSS: " + value);
			// Only VIP, SVIP or admin users may keep auto on. For anyone else, switching it on is
			// undone, which fires this handler again with false and skips this branch.
			if (!Env.GetMe ().isVip () && !Env.GetMe ().isSVip () && !Env.GetMe ().isAdmin () && autoButton.isOn) {
				autoButton.isOn = false;
				// Backslashes are escaped before quotes, so the backslashes added for quotes are
				// not doubled and the name stays valid inside the single-quoted script string.
				string playerName = (Env.GetMe ().getName () ?? "").Replace ("\\", "\\\\").Replace ("'", "\\'");
				Env.InvokeLaterJSFunction ("iconTrayClick('" + playerName + "')");
			}
		}

		public void setPerksButtonVisible(bool value)
		{
			// Leaves the button hidden when perks are disabled by config.
			if (Env.GetBoolean (DefaultKeySet.ENABLE_PERKS, false)) {
				perksButton.SetVisible (value);
				perksButtonText.color = !value ? Color.gray : Color.white;
			}
		}

		public void setPerksLeft(int value)
		{
			perksButtonText.text = value.ToString ();
		}

		public bool isPerksButtonVisible()
		{
			return perksButton.IsVisible ();
		}

		private void perksButtonPress()
		{
			gamePanel.perksButtonPress ();
		}

		public YAGamePanel GamePanel
		{
			set
			{
				gamePanel = value;
			}
			get{
				return gamePanel;
			}
		}

		public void setScore(int score)
		{
			// Tweens the stored score to the target over 0.2 seconds and rewrites the label on
			// each step, so going from 10 to 20 shows the values in between.
			DOTween.To (() => this.score, x => this.score = x, score, 0.2f).OnUpdate (() =>
			{
				scoreLabel.text = System.Convert.ToString(this.score);
			});
		}

		public YAAlarmClock getTimer()
		{
			return timer;
		}

		public void onTimerChange()
		{
			gamePanel.onTimerChange ();
		}

		public void Show() { gameObject.SetActive(true); }
		public void Hide() { gameObject.SetActive(false); }
	}
}
