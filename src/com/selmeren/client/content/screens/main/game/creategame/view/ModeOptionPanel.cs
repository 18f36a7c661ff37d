/*
 * Holds a mode's select panel and rebuy panel; HideRebuyPanel hides the rebuy panel together with
 * the strut, so neither stays visible.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;


namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	public sealed class ModeOptionPanel : RectTransformPanel
	{
		[SerializeField] RectTransform selectPanel;
		[SerializeField] RectTransform strut;
		[SerializeField] RectTransform rebuyPanel;

		public RectTransform SelectPanel
		{
			get { return selectPanel; }
		}

		public RectTransform RebuyPanel
		{
			get { return rebuyPanel; }
		}

		public void HideRebuyPanel()
		{
			strut.SetVisible(false);
			rebuyPanel.SetVisible(false);
		}
	}
}
