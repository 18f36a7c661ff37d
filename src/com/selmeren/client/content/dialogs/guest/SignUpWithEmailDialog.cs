/*
 * Checks an email sign-up form and sends a guest registration. The field checks run when each
 * field loses focus, in a fixed order: the password is checked only after the email has passed,
 * and the repeat only after the password has passed. Each check writes its message to the view and
 * sets a checked flag and an error flag. CompleteButtonAction runs all three checks again and
 * requires the terms box. It then stores the trimmed player name, queues a CGuestRegister with the
 * player's name, email and password, and hides the dialog. Avatar selection opens and closes a
 * photo popup through the photoChooseShow flag.
 */
using System.Text.RegularExpressions;
using com.selmeren.client.content.dialogs.guest.view;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using UnityEngine;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.dialogs.guest
{
	public class SignUpWithEmailDialog : AbstractLoginDialogPresenter<IAbstractLoginDialogView>
	{
		private static SignUpWithEmailDialog instance;

		private readonly Regex emailRegexp = new Regex ("([a-zA-Z0-9_\\.\\-])+\\@(([a-zA-Z0-9\\-])+\\.)+([a-zA-Z]{2,6})");
		protected Regex passRegexp;
		private bool emailChecked;
		private bool passChecked;
		private bool passMatchChecked;

		/// <summary>
		/// The error flags start true, so the form counts as invalid and the password checks stay
		/// skipped until the email has passed.
		/// </summary>
		private bool emailError = true;
		private bool passError = true;
		private bool passMatchError = true;

		public SignUpWithEmailDialog ()
		{
			// The password rule comes from the string table, so what it accepts is not set in this
			// class.
			passRegexp = new Regex (Env.GetString (DefaultKeySet.PASSWORD_REGEX));
			ClearErrors ();
			GetView<ISignUpWithEmailDialogView> ().SetDefaultAvatar ();
			GetView<ISignUpWithEmailDialogView> ().SetTakePhotoPopupActive (false);
		}

		protected static SignUpWithEmailDialog Instance {
			get {
				return instance ?? (instance = new SignUpWithEmailDialog ());
			}
		}

		public void EmailLostFocus ()
		{
			if (!IsWaiting ()) {
				checkEmail ();
				emailChecked = true;
			}
		}

		public void PassLostFocus ()
		{
			// The password is checked only after the email has been checked and passed.
			if (!IsWaiting () && !emailError && emailChecked) {
				checkPass ();
				passChecked = true;
			}
		}

		public void RepeatePassLostFocus ()
		{
			// The password is checked again first, so the match check below sees the current
			// passError.
			PassLostFocus ();
			if (!IsWaiting () && !passError && passChecked) {
				checkPassMatch ();
				passMatchChecked = true;
			}
		}

		public bool RepeatePassShouldClearErrors ()
		{
			// Returns true while the password fails its pattern.
			return passError;
		}

		public void TermsOfUse ()
		{
			Application.OpenURL (Env.GetString (DefaultKeySet.TERMS_AND_CONDITIONS_URL));
		}

		private bool photoChooseShow;

		public void AvatarSpriteAction ()
		{
			photoChooseShow = true;
			GetView<ISignUpWithEmailDialogView> ().SetTakePhotoPopupActive (true);
		}

		public void takeCameraPhoto ()
		{
			ChangeAvatar.INSTANCE.TakeCameraPhoto ();
			closeChoosePhoto ();
		}

		public void takeExistingPhoto ()
		{
			ChangeAvatar.INSTANCE.TakeExistingPhoto ();
			closeChoosePhoto ();
		}

		public void closeChoosePhoto ()
		{
			// The flag makes repeated closes harmless once the popup is already hidden.
			if (photoChooseShow) {
				GetView<ISignUpWithEmailDialogView> ().SetTakePhotoPopupActive (false);
				photoChooseShow = false;
			}
		}

		public void success ()
		{
			StopWaiting ();
			Hide ();
			Env.GetClient ().listener.guestEngine.showFinalizeUserNameDialog ();
			// The upload reads the password from the view, so the view must still hold it at this
			// point.
			Plugins.ImagePickerListener.startUploadAvatar (Env.GetMe ().getName (), getPass ());
		}

		private string getPass ()
		{
			return GetView<ISignUpWithEmailDialogView> ().GetPass ();
		}

		private string getPassRepeat ()
		{
			return GetView<ISignUpWithEmailDialogView> ().GetRepeatePass ();
		}

		private string getEmail ()
		{
			return GetView<ISignUpWithEmailDialogView> ().GetEmail ();
		}

		private void checkPass ()
		{
			if (!emailError && emailChecked) {
				Logger.debug ("checkPass");
				if (!passRegexp.IsMatch (getPass ())) {
					passError = true;
					SetPassError (Env.GetString (DefaultKeySet.LB_PASSWORD_ERROR));
				} else {
					passError = false;
					SetPassError (string.Empty);
					// If the repeat field already has text, a valid password also rechecks the
					// match. Both checks share the password error slot, so the match result
					// replaces the message.
					if (getPassRepeat ().Length != 0) {
						checkPassMatch ();
						passMatchChecked = true;
					}
				}
			}
			// This flag is set even when the email gate skipped the check, so only passError shows
			// whether the password passed.
			passChecked = true;
		}

		private void checkPassMatch ()
		{
			if (!passError && passChecked) {
				Logger.debug ("checkPassMatch");
				// The two password strings are compared by value.
				if (getPass () != getPassRepeat ()) {
					passMatchError = true;
					SetPassError (Env.GetString (DefaultKeySet.LB_PASSWORDS_MISMATCH));
				} else {
					passMatchError = false;
					SetPassError (string.Empty);
				}
			}
			passMatchChecked = true;
		}

		private void checkEmail ()
		{
			Logger.debug ("checkEmail");
			if (!emailRegexp.IsMatch (getEmail ())) {
				emailError = true;
				SetEmailError (Env.GetString (DefaultKeySet.LB_INCORRECT_EMAIL));
			} else {
				emailError = false;
				SetEmailError (string.Empty);
			}
			emailChecked = true;
		}

		public void CompleteButtonAction (bool isTermsSelected)
		{
			checkEmail ();
			checkPass ();
			checkPassMatch ();
			// All three checks must have run and none may have failed. Even then, an unticked
			// terms box shows the terms message in the password error slot and sends nothing.
			if (passChecked && passMatchChecked && emailChecked && !passError && !passMatchError && !emailError) {
				if (!isTermsSelected) {
					SetPassError (Env.GetString (DefaultKeySet.ERROR_OVERLAY_TERMS));
					return;
				}
				// The dialog waits until success calls StopWaiting, and the field checks do
				// nothing while it waits.
				StartWaiting ();
				Env.Put (DefaultKeySet.USER, getUserName ().Trim());
				Env.GetClient ().addMsg (new CGuestRegister (Env.GetMe ().getName (), getEmail (), getPass (), -1, false));
				HideDialog ();
			}
		}

		public string getUserName ()
		{
			return Env.GetMe ().getName ();
		}

		public static void ShowDialog ()
		{
			Instance.Show ();
		}

		public static void SetError (string text)
		{
			Instance.SetPassError (text);
		}

		protected override IAbstractLoginDialogView CreateView ()
		{
			return SignUpWithEmailDialogViewPhone.Create (this);
		}

		public static void HideDialog ()
		{
			if (instance == null) {
				return;
			}
			Instance.Hide ();
		}

		public static SignUpWithEmailDialog GetInstance ()
		{
			return Instance;
		}

		public void SetEmailError (string text)
		{
			GetView<ISignUpWithEmailDialogView> ().SetEmailError (text);
		}

		public void SetPassError (string text)
		{
			GetView<ISignUpWithEmailDialogView> ().SetPassError (text);
		}

		public void ClearErrors ()
		{
			SetEmailError (string.Empty);
			SetPassError (string.Empty);
		}

		public override IAbstractLoginDialogView View {
			get { return this.GetViewSafely (); }
		}

		private IAbstractLoginDialogView GetViewSafely ()
		{
			// A rebuilt view gets the same initial state as in the constructor: errors cleared,
			// the default avatar, and the photo popup hidden.
			if (ComponentExtensions.IsNullOrDestroyed (this.view as Component)) {
				this.view = this.CreateView ();
				this.view.Init ();
				this.ClearErrors ();
				GetView<ISignUpWithEmailDialogView> ().SetDefaultAvatar ();
				GetView<ISignUpWithEmailDialogView> ().SetTakePhotoPopupActive (false);
			}
			return this.view;
		}
	}
}
