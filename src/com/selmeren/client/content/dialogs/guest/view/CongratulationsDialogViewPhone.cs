/*
 * Phone dialog that tells a player their account is ready. Create loads the prefab, activates it
 * and binds the CongratulationsDialog presenter; Init sets localized title, description and button
 * text and sends close and play clicks to that presenter. Init adds listeners on every call.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.data;

namespace com.selmeren.client.content.dialogs.guest.view
{
	public class CongratulationsDialogViewPhone : AbstractLoginDialogViewPhone
	{
		[SerializeField]
		private TextMeshProUGUI title;
	
		[SerializeField]
		private Text description;
	
		[SerializeField]
		private TextMeshProUGUI playButtonText;
	
		[SerializeField]
		private Button playButton;
	
		[SerializeField]
		private Button closeButton;
	
		private CongratulationsDialog presenter;
	
		public static CongratulationsDialogViewPhone Create(CongratulationsDialog presenter)
		{
			CongratulationsDialogViewPhone component = (Env.GetPrefab2("LoginScreen/CongratulationsDialog", false)).GetComponent<CongratulationsDialogViewPhone>();
			component.gameObject.SetActive(true);
			component.SetPresenter(presenter);
			return component;
		}
	
		public void SetPresenter(CongratulationsDialog presenter)
		{
			this.presenter = presenter;
		}
	
		public override void Init()
		{
			// The base Init does nothing, but calling it keeps any base setup in place.
			base.Init();
			this.closeButton.onClick.AddListener(delegate
			{
				this.presenter.Close();
			});
			this.title.text = Env.GetString(DefaultKeySet.LB_CONGRATULATIONS);
			this.description.text = Env.GetString(DefaultKeySet.LB_ACCOUNT_IS_READY_TO_BE_USED);
			this.playButtonText.text = Env.GetString(DefaultKeySet.LB_PLAY_NOW);
			this.playButton.onClick.AddListener(delegate
			{
				// The presenter is read at click time, so SetPresenter may be called after Init.
				this.presenter.PlayNow();
			});
		}
	}
}
