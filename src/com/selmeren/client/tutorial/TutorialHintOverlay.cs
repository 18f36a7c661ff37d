/*
 * A Unity panel that shows one tutorial hint bubble. Create instantiates the prefab. init sets the
 * text and an optional OK button, waits a frame for layout, then places the panel against the
 * arrow point and shows the arrow for that side. showPanel schedules showing and hiding. Every way
 * of closing destroys the GameObject, so each panel is used only once. The OK button sends
 * UserConfirm.TUTORIAL_OK, the answer that AbstractTutorialEngine's confirm steps expect.
 */
using System.Collections;
using TMPro;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Msg = com.selmeren.nio.Msg;

namespace com.selmeren.client.tutorial
{
    public class TutorialHintOverlay : RectTransformPanel
    {
		protected const int WIDTH = 250;
		public const int HALF_WIDTH = 125;
		protected const int ARROW_HEIGHT = 8;
		protected const int ARROW_WIDTH = 8;

		/// <summary>
		/// Indexed by side in init: 0 top, 1 right, 2 bottom, 3 left, so it needs four entries.
		/// </summary>
		[SerializeField] private Transform[] arrows;
		[SerializeField] private TextMeshProUGUI label;
        [SerializeField] private UnityEngine.UI.Button button;

        public static TutorialHintOverlay Create()
        {
            return Env.GetPrefab2("TutorialHintOverlay").GetComponent<TutorialHintOverlay>();
        }

        public IEnumerator init(string txtMessage, int arrowX, int arrowY, SwingConstants arrowPos, int arrowOffset, bool showButton)
        {
			label.text = txtMessage;

			if (showButton)
			{
				button.GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_OK);
				button.SetVisible(true);
				button.onClick.AddListener(actionPerformed);
			}

			// The panel's rect size is read below, so the text has to be laid out first.
			yield return new WaitForEndOfFrame();

			float x = arrowX;
			float y = arrowY;

			switch (arrowPos)
			{
				case SwingConstants.LEFT:
					y = arrowY + RectTransform.rect.height - arrowOffset;
					arrows[3].position = new Vector3(arrows[3].position.x, -(RectTransform.rect.height - arrowOffset), arrows[3].position.z);
					arrows[3].SetVisible(true);
					break;
				case SwingConstants.RIGHT:
					x = arrowX - RectTransform.rect.width;
					y = arrowY + RectTransform.rect.height - arrowOffset;
					arrows[1].position = new Vector3(arrows[1].position.x, -(RectTransform.rect.height - arrowOffset), arrows[1].position.z);
					arrows[1].SetVisible(true);
					break;
				case SwingConstants.TOP:
					x = arrowX - arrowOffset;
					arrows[0].position = new Vector3(arrowOffset, arrows[0].position.y, arrows[0].position.z);
					arrows[0].SetVisible(true);
					break;
				// Example: arrow point (100, 300), offset 20 and panel height 80 put the panel at
				// (80, 380).
				case SwingConstants.BOTTOM:
					x = arrowX - arrowOffset;
					y = arrowY + RectTransform.rect.height;
					arrows[2].position = new Vector3(arrowOffset, arrows[2].position.y, arrows[2].position.z);
					arrows[2].SetVisible(true);
					break;
			}

			transform.position = new Vector3(x, y, 0);
        }

		protected DG.Tweening.Tween showTimer;
		protected DG.Tweening.Tween hideTimer;

        /// <summary>
        /// The hide delay counts from now, so timeToShow is how long the panel stays up: delays 2
        /// and 5 show it at 2 and hide it at 7.
        /// </summary>
        public void showPanel(int timeBeforeShow, int timeToShow) {
			if(timeBeforeShow > 0) {
				showTimer = TweenMax.delayedCall(timeBeforeShow, showPanelImpl);
			} else {
				showPanelImpl();
			}

			if(timeToShow > 0) {
				hideTimer = TweenMax.delayedCall(timeBeforeShow + timeToShow, hidePanelImpl);
			}
		}
		
		public void showPanelImpl() {
            transform.SetParent(Env.GetClient().contentPane.GetView<content.ContentPaneView>().transform, false);
            setVisible(true);
		}
		
		/// <summary>
		/// Pending timers are killed first so they cannot act on the destroyed object.
		/// </summary>
		public void hidePanel() {
			if (showTimer != null)
			{
				showTimer.Kill();
                showTimer = null;
			}

			if (hideTimer != null)
			{
				hideTimer.Kill();
                hideTimer = null;
			}

			hidePanelImpl();
		}

		public void hidePanelImpl() {
            Destroy(gameObject);
		}
		
		private void actionPerformed()
		{
			// The confirmation is sent before the panel is destroyed.
			Env.GetClient().addMsg(UserConfirm.TUTORIAL_OK);

			if (hideTimer != null)
			{
				hideTimer.Kill();
                hideTimer = null;
			}

			hidePanelImpl();
		}

        public void setVisible(bool visible)
        {
            transform.SetVisible(visible);
        }
	}
}
