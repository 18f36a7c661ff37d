/*
 * Keeps one lazily created login screen whose view hosts three dialog views (sign-in, choose-name
 * and login) and shows one of them at a time. ShowScreen hides the content pane header if there is
 * one, asks the client to show the login screen, resets all three dialogs, then switches to the
 * requested mode. If the view's Unity component has been destroyed, reading View builds a new one,
 * registers it again and re-adds the same three dialog presenters' views in sign-in mode. Hiding
 * goes to the preload panel when the listener reports player state 0, otherwise to the content
 * pane.
 */
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.guest
{
	public class LoginScreen : SimplePresenter<ILoginScreenView>
	{
		private static LoginScreen instance;

		public SignInDialog signInDialog;
		public ChooseNameDialog chooseNameDialog;
		public LoginDialog loginDialog;

		public enum ScreenMode
		{
			SignIn,
			ChooseUsername,
			Login
		}

		private ScreenMode screenMode;

		protected LoginScreen ()
		{
			Env.GetClient ().AddScreen (this, Client.ScreenType.LOGIN);
			this.view.AddSubView ((this.signInDialog = new SignInDialog ()).View);
			signInDialog.Hide ();
			this.view.AddSubView ((this.chooseNameDialog = new ChooseNameDialog ()).View);
			chooseNameDialog.Hide ();
			this.view.AddSubView ((this.loginDialog = new LoginDialog ()).View);
			loginDialog.Hide ();
			SetScreenMode (ScreenMode.SignIn);
		}

		protected static LoginScreen Instance {
			get {
				// The first access runs the constructor, which registers the screen with the
				// client and adds the hidden dialog views.
				return instance ?? (instance = new LoginScreen ());
			}
		}

		private static void ShowScreen ()
		{
			Instance.Show ();
		}

		public static void ShowScreen (ScreenMode mode)
		{
			if (Env.GetClient ().contentPane != null) {
				Env.GetClient ().contentPane.header.Hide ();
			}
			// Reading View runs GetViewSafely, so a destroyed view is recreated and registered
			// before the client is asked to show the login screen.
			var view = Instance.View;
			ShowScreen ();
			Instance.SetScreenMode (mode);
		}

		public static void HideScreen ()
		{
			// Returns early so that hiding never constructs the screen just to hide it.
			if (instance == null) {
				return;
			}
			Instance.HideImpl ();
		}

		public static LoginScreen GetInstance ()
		{
			return Instance;
		}

		public void Show ()
		{
			Env.GetClient ().ShowScreen (Client.ScreenType.LOGIN);
			ResetImpl ();
		}

		protected void ResetImpl ()
		{
			// Each dialog leaves its waiting state and clears its view, so a reopened screen
			// starts with empty fields.
			this.loginDialog.StopWaiting ();
			this.loginDialog.View.Reset ();
			this.chooseNameDialog.StopWaiting ();
			this.chooseNameDialog.View.Reset ();
			this.signInDialog.StopWaiting ();
			this.signInDialog.View.Reset ();
		}

		public static void Reset ()
		{
			if (instance == null) {
				return;
			}
			instance.ResetImpl ();
		}

		protected void HideImpl ()
		{
			// Player state 0 sends the client to the preload panel instead of the content pane.
			if (Env.GetClient ().listener.getPlayerState () == 0) {
				Env.GetClient ().showPreloadPanel ();
				return;
			}
			Env.GetClient ().ShowScreen (Client.ScreenType.CONTENT_PANE);
		}

		public ScreenMode GetScreenMode ()
		{
			return this.screenMode;
		}

		public bool IsVisible ()
		{
			return View.IsVisible ();
		}

		public void SetScreenMode (ScreenMode screenMode)
		{
			this.screenMode = screenMode;
			switch (screenMode) {
			case ScreenMode.SignIn:
				this.View.SwitchView (this.signInDialog.View);
				break;
			case ScreenMode.Login:
				this.View.SwitchView (this.loginDialog.View);
				break;
			case ScreenMode.ChooseUsername:
				this.View.SwitchView (this.chooseNameDialog.View);
				break;
			}
		}

		protected override ILoginScreenView CreateView ()
		{
			return LoginScreenViewPhone.Create ();
		}

		public override ILoginScreenView View {
			get { return this.GetViewSafely (); }
		}

		private ILoginScreenView GetViewSafely ()
		{
			// This repeats the constructor's setup on a fresh view but keeps the existing dialog
			// presenters, and it always returns the mode to SignIn.
			if (ComponentExtensions.IsNullOrDestroyed (this.view as Component)) {
				this.view = this.CreateView ();
				Env.GetClient ().AddScreen (this, Client.ScreenType.LOGIN);
				this.view.AddSubView (signInDialog.View);
				signInDialog.Hide ();
				this.view.AddSubView (chooseNameDialog.View);
				chooseNameDialog.Hide ();
				this.view.AddSubView (loginDialog.View);
				loginDialog.Hide ();
				SetScreenMode (ScreenMode.SignIn);
			}
			return this.view;
		}
	}
}
