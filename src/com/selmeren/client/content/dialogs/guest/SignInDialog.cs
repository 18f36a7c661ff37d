/*
 * Presents the sign-in screen and sends its choices to the login screen or to Facebook login. The
 * view is created on demand and recreated whenever the Unity component has been destroyed, with
 * Init run on each new view. New-user and Facebook actions are ignored while the presenter is
 * waiting.
 */
using UnityEngine;
using com.selmeren.util;
using com.selmeren.client.content.dialogs.guest.view;

namespace com.selmeren.client.content.dialogs.guest
{
	public class SignInDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView>
	{
		public override IAbstractLoginDialogView View
		{
			get
			{
				return this.GetViewSafely();
			}
		}
	
		public void NewUser()
		{
			if (!this.IsWaiting())
			{
				LoginScreen.GetInstance().SetScreenMode(LoginScreen.ScreenMode.ChooseUsername);
			}
		}
	
		public void LoginWithSelmeRen()
		{
			// Unlike the other actions, this switches screens even while waiting.
			LoginScreen.GetInstance().SetScreenMode(LoginScreen.ScreenMode.Login);
		}
	
		public void LoginWithFacebook()
		{
			if (!this.IsWaiting())
			{
				Env.GetClient().facebookLogin();
				// Waiting starts after the login call, so later clicks are ignored until it ends.
				this.StartWaiting();
			}
		}
	
		protected override IAbstractLoginDialogView CreateView()
		{
			return SignInViewPhone.Create(this);
		}
	
		private IAbstractLoginDialogView GetViewSafely()
		{
			if ((this.view as Component).IsNullOrDestroyed())
			{
				this.view = this.CreateView();
				this.view.Init();
			}
			return this.view;
		}
	}
}
