/*
 * Dialog for choosing the player's chat status. Create loads the prefab, binds the presenter,
 * fills the localized labels and hooks the close button to presenter.Hide. InitStatus switches on
 * the toggle matching a numeric status code. The four set methods send codes 0, 5, 6 and 7 to the
 * presenter, which are the same codes InitStatus reads.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data;
using UnityEngine;
using UnityEngine.UI;
using TMPro;

namespace com.selmeren.client.content.chat.view
{
	public class ChatPlayerStatusView : InternalDialog3D
	{

		[SerializeField]
		private TextMeshProUGUI dialogTitle;
		
		[SerializeField]
		private Toggle onlineBtn;
		[SerializeField]
		private Text textOnline;
		
		[SerializeField]
		private Toggle awayBtn;
		[SerializeField]
		private Text textAway;
		
		[SerializeField]
		private Toggle busyBtn;
		[SerializeField]
		private Text textBusy;


		[SerializeField]
		private Toggle invisibleBtn;
		[SerializeField]
		private Text textInvisible;
		
		[SerializeField]
		private Button closeBtn;
		
		ChatPlayerStatus presenter;   

		public static ChatPlayerStatusView Create(ChatPlayerStatus presenter)
		{
			ChatPlayerStatusView view = Env.GetPrefab2("Chat/ChatPlayerStatus", false).GetComponent<ChatPlayerStatusView>();
			view.presenter = presenter;
			view.gameObject.SetActive(true);
			view.dialogTitle.text = Env.GetString(DefaultKeySet.LB_STATUS);
			view.textOnline.text = Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_NORMAL);
			view.textAway.text = Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_AWAY);
			view.textBusy.text = Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_BUSY);
			view.textInvisible.text = Env.GetString(DefaultKeySet.LB_TRAY_PERSONAL_STATUS_INVISIBLE);
			
			// Closing goes through the presenter's Hide, not through this view.
			view.closeBtn.onClick.AddListener(presenter.Hide);
			return view;
		}
		
		/// <summary>
		/// Turns on only the matching toggle and touches no other. Codes other than 0, 5, 6 and 7
		/// change nothing.
		/// </summary>
		public void InitStatus (int status) {
			if(status==0) {
				onlineBtn.isOn=true;
			}else if(status==5) {
				awayBtn.isOn=true;
			}else if(status==6) {
				busyBtn.isOn=true;
			}else if(status==7) {
				invisibleBtn.isOn=true;
			}
		}
		
		/// <summary>
		/// Each setter forwards one fixed code, and it must stay in step with the mapping in
		/// InitStatus.
		/// </summary>
		public void setOnline() {

			presenter.setStatus(0);
		}
		
		public void setAway() {
			
			presenter.setStatus(5);
		}
		
		public void setBusy() {
			
			presenter.setStatus(6);
		}
		
		public void setInvisible() {
			
			presenter.setStatus(7);
		}

	}
}
