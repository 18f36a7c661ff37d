using com.selmeren.client.content.screens.main.game.gameresult.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio.cmd;
using DG.Tweening;
using com.selmeren.util;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using UnityEngine;
using Graphic = UnityEngine.UI.Graphic;
using LayoutElement = UnityEngine.UI.LayoutElement;
using Text = UnityEngine.UI.Text;

namespace com.selmeren.client.content.screens.main.game.gameresult {
	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class MedalsPanel : RectTransformPanel {

		/// <summary>
		/// The player.
		/// </summary>
		private BasicPlayer player;

		/// <summary>
		/// The width.
		/// </summary>
		private int width;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public MedalsPanel() {
		}

		/// <summary>
		/// Gets new instance of <seealso cref="MedalsPanel"/>.
		/// 
		/// @param player
		/// @param width
		/// </summary>
		public static MedalsPanel Create(BasicPlayer player, int width) {
			// The values stored here are the player and width given to Create.
			MedalsPanel panel = Env.GetPrefab2<MedalsPanel>("GameResults/MedalsPanel");
			panel.player = player;
			panel.width = width;
			return panel;
		}

		/// <summary>
		/// Sets the size.
		/// </summary>
		public void setSize(ResultsPanel.EntrySize size) {
		}

		private class AchieveIcon {
		}
	}
}
