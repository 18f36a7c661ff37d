/*
 * Shows one lazily created dialog that offers Facebook login or email sign-up and can run an extra
 * step when it closes. ShowDialog stores the close action before showing, so calling it with no
 * argument resets the action to None. With Logout, closing first opens a yes/no overlay whose yes
 * button carries the logout protocol message, and then the normal close runs. Email sign-up hides
 * this dialog and opens the sign-up dialog, while Facebook login puts this dialog into waiting and
 * starts the client's Facebook login.
 */
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.guest
{
	public class PersonalizeInfoDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView>
	{
		private static PersonalizeInfoDialog instance;

		private CloseAction closeAction;

		public enum CloseAction
		{
			None,
			Logout
		}

		protected static PersonalizeInfoDialog Instance {
			get {
				return instance ?? (instance = new PersonalizeInfoDialog ());
			}
		}

		public static void ShowDialog (CloseAction closeAction = CloseAction.None)
		{
			Instance.SetCloseAction (closeAction);
			Instance.Show ();
		}

		public static void HideDialog ()
		{
			if (instance == null) {
				return;
			}
			Instance.Hide ();
		}

		public void SetCloseAction (CloseAction closeAction)
		{
			this.closeAction = closeAction;
		}

		public override void Close ()
		{
			switch (this.closeAction) {
			case CloseAction.Logout:
				// The button labels pair by index with the messages array, so yes sends
				// Protocol.MUI_LOGOUT and no sends nothing.
				var overlay = new OverlayPanel (	Env.GetString (DefaultKeySet.LB_GAME_LOGOUT_WARNING_TITLE),
					Env.GetString (DefaultKeySet.LB_GAME_LOGOUT_WARNING_CONTENT),
					new[] { Env.GetString (DefaultKeySet.LB_YES), Env.GetString (DefaultKeySet.LB_NO) },
					new[] { Protocol.MUI_LOGOUT, null },
					280, 
					new[] { 1, 0 });
				overlay.showPanel (false);
				break;
			}
			// The base close runs for every close action, including after the logout overlay is
			// shown.
			base.Close ();
		}

		public static PersonalizeInfoDialog GetInstance ()
		{
			return Instance;
		}

		public void LoginWithFacebook ()
		{
			StartWaiting ();
			Env.GetClient ().facebookLogin ();
		}

		public void LoginWithSelmeRen ()
		{
			Hide ();
			SignUpWithEmailDialog.ShowDialog ();
		}

		protected override IAbstractLoginDialogView CreateView ()
		{
			return PersonalizeInfoDialogViewPhone.Create (this);
		}

		public override IAbstractLoginDialogView View {
			get { return this.GetViewSafely (); }
		}

		private IAbstractLoginDialogView GetViewSafely ()
		{
			// A destroyed or missing view is replaced and initialised before it is returned.
			if (ComponentExtensions.IsNullOrDestroyed (this.view as Component)) {
				this.view = this.CreateView ();
				this.view.Init ();
			}
			return this.view;
		}
	}
}
