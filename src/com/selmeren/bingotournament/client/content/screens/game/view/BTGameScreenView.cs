/*
 * Root game panel: AddPanel parents a panel to the root and AddOverviewPanel to the overview
 * container. In uGUI, panels added later draw over earlier siblings.
 */
using UnityEngine;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.bingotournament.client.content.screens.game.view {
	
	public sealed class BTGameScreenView : RectTransformPanel {
		
		[SerializeField]
		private Transform overviewPanel;
		
		public static BTGameScreenView Create() {
			BTGameScreenView result = com.selmeren.client.Env.GetPrefab2<BTGameScreenView>("Game/panel_game");
			return result;
		}
		
		public void AddPanel(RectTransformPanel panel) {
			panel.transform.SetParent(transform);
		}
		
		public void AddOverviewPanel(RectTransformPanel panel) {
			panel.transform.SetParent(overviewPanel);
		}
	}
}
