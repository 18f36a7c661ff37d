/*
 * Base phone view for login dialogs that tracks a waiting state. While waiting, the dialog is
 * lifted out of its container into the container's parent at the container's sibling position, and
 * StopWaiting puts it back. A second StartWaiting before StopWaiting would record the new parent
 * and lose the original one.
 */
using UnityEngine;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;

namespace com.selmeren.client.content.dialogs.guest.view
{
	public class AbstractLoginDialogViewPhone : InternalDialog3D, IAbstractLoginDialogView, IView
	{
		private bool waiting;
	
		private Transform parentView;
	
		public virtual void Init()
		{
		}
	
		public virtual bool IsWaiting()
		{
			return this.waiting;
		}
	
		public virtual void StartWaiting()
		{
			WaitingDialog.ShowAnimOnly();
			this.parentView = base.RectTransform.parent;
			base.RectTransform.SetParent(this.parentView.parent, false);
			base.RectTransform.SetSiblingIndex(this.parentView.GetSiblingIndex());
			this.waiting = true;
		}
	
		public virtual void StopWaiting()
		{
			WaitingDialog.Hide();
			if (this.parentView != null)
			{
				base.RectTransform.SetParent(this.parentView, false);
			}
			this.waiting = false;
		}
	
		public virtual void Reset()
		{
			// Reset only undoes waiting if it is active, so a fresh view is left untouched.
			if (this.IsWaiting())
			{
				this.StopWaiting();
			}
		}
	
		public bool IsVisible()
		{
			return Env.IsVisibleDialog(this);
		}
	}
}
