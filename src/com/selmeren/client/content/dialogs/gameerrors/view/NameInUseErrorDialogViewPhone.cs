namespace com.selmeren.client.content.dialogs.gameerrors.view {
	using System;
	using com.selmeren.client.data;
	using com.selmeren.client.gui;
	using com.selmeren.client.gui.ugui;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;
	using UnityEngine.Events;
	using com.selmeren.client.content.dialogs.gameerror;
	using com.selmeren.util;

	/// <summary>
	/// This class displays a type of error dialog where the response of the user is important.
	/// In this particular case we display a force login option for our users, in the case where they are logged in elsewhere and need to login to
	/// the web portal with their credentials.
	/// This is mainly used for the mobile dialogs for persisting/guest users, which return NameInUse in the command of Errors.
	/// </summary>
	public class NameInUseErrorDialogViewPhone : InternalDialog3D, INameInUseErrorDialogView {
		[SerializeField]
		private Text infoText;
		[SerializeField]
		private TextMeshProUGUI cancelButtonText;
		[SerializeField]
		private TextMeshProUGUI forceButtonText;
		[SerializeField]
		private Button forceButton;
		[SerializeField]
		private Button cancelButton;


		/// <summary>
		/// Create the specified presenter and gameName.
		/// Create and initialize an instance of this type of dialog.
		/// </summary>
		/// <param name="presenter">Presenter.</param>
		/// <param name="gameName">Game name.</param>
		public static NameInUseErrorDialogViewPhone Create(NameInUseErrorDialog presenter, string gameName) {
            GameObject dialogGo = Env.GetPrefab2("gameerrors/NameInUseErrorDialog", false);
			NameInUseErrorDialogViewPhone dialog = dialogGo.GetComponent<NameInUseErrorDialogViewPhone>();
			// The game name is substituted before the tags are stripped, so any markup inside the
			// name is stripped too.
			dialog.infoText.text = UIUtils.StripTagsCharArray (Env.GetString (DefaultKeySet.LB_ERROR_NAME_IN_USE).Replace ("<game>", gameName));
			dialog.cancelButtonText.text = Env.GetString(DefaultKeySet.LB_CANCEL);
			dialog.forceButtonText.text = Env.GetString(DefaultKeySet.LB_FORCE_LOGIN);
			// Listeners are added only at creation, so each Create call must produce a fresh
			// prefab instance to avoid duplicate handlers.
			dialog.forceButton.onClick.AddListener(presenter.ForceLogin);
			dialog.cancelButton.onClick.AddListener(presenter.CancelAction);
			return dialog;
		}
	}
}
