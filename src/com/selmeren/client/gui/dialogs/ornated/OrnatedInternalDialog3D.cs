using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.dialogs.ornated
{
	/// <summary>
	/// An internal dialog in the ornate frame: a title and a close button. Subclasses set the
	/// title and wire close; OnClose hides the dialog.
	/// </summary>
	public class OrnatedInternalDialog3D : InternalDialog3D
	{
		[SerializeField] protected TextMeshProUGUI title;
		[SerializeField] protected Button close;

		protected virtual void OnClose()
		{
			Hide();
		}
	}
}
