using UnityEngine;
using TMPro;

namespace com.selmeren.client.content.screens.main.game.creategame.view
{
	/// <summary>
	/// A combo box with its own title label.
	/// </summary>
	public sealed class SimpleOptionPanel : BlueComboBox
	{
		[SerializeField] TextMeshProUGUI title;

		public TextMeshProUGUI Title
		{
			get { return title; }
		}
	}
}
