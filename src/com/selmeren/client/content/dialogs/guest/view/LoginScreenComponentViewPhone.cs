/*
 * A phone login view that shows and hides itself by toggling its GameObject, and keeps a waiting
 * flag in step with the shared WaitingDialog.
 */
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	public class LoginScreenComponentViewPhone : RectTransformPanel, IAbstractLoginDialogView, IView
	{
		public LoginScreenComponentViewPhone ()
		{
		}

		/// <summary>
		/// Only StartWaiting and StopWaiting change this flag, and it stays true until StopWaiting
		/// runs.
		/// </summary>
		private bool waiting;

		public virtual void Init()
		{
		}

		public virtual void Show()
		{
			this.gameObject.SetActive (true);
		}

		public void Hide()
		{
			this.gameObject.SetActive (false);
		}

		public bool IsWaiting()
		{
			return waiting;
		}

		public virtual void StartWaiting()
		{
			WaitingDialog.Show ();
			waiting = true;
		}

		public virtual void StopWaiting()
		{
			WaitingDialog.Hide ();
			waiting = false;
		}

		public virtual void Reset()
		{
			// Closes the WaitingDialog only when this view's flag says it is waiting.
			if (IsWaiting()) 
			{
				StopWaiting ();
			}
		}

		public bool IsVisible()
		{
            // activeSelf ignores the parents, so this can return true while an inactive parent
            // keeps the view hidden.
            return this.gameObject.activeSelf;
		}
	}
}
