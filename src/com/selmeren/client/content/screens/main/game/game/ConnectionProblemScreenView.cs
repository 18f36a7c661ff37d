/*
 * Lays out the connection-problem overlay. Create sets the warning text and adds a leave button
 * that sends a leave-game message and starts hidden. AddEntry stacks player rows and grows the
 * window to fit them. Show attaches the panel to the client's content pane.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Button = UnityEngine.UI.Button;
using Image = UnityEngine.UI.Image;
using com.selmeren.client.nio;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.game.game
{
	public class ConnectionProblemScreenView : RectTransformPanel
	{

		[SerializeField] TextMeshProUGUI textTitle;
		[SerializeField] UnityEngine.UI.Text textWarning;
		[SerializeField] Button buttonLeave;
		[SerializeField] Image grayer;
		[SerializeField] Transform entriesContainer;
		[SerializeField] RectTransform window;

		public static ConnectionProblemScreenView Create(ConnectionProblemScreen presenter)
		{
			ConnectionProblemScreenView v = Env.GetPrefab2<ConnectionProblemScreenView>("ConnectionProblemScreen/ConnectionProblemScreen");
			v.textWarning.text = Env.GetString(DefaultKeySet.LB_LOST_CONNECTION_DIALOG_TEXT);
			v.buttonLeave.SetText(Env.GetString(DefaultKeySet.LB_LEAVE_GAME));
			v.buttonLeave.onClick.AddListener(() => Env.GetClient().addMsg(Protocol.MUI_LEAVE_GAME));
			v.buttonLeave.SetVisible(false);
			return v;
		}

		public void ShowLeaveButton()
		{
			buttonLeave.SetVisible(true);
		}

		public void AddEntry(Entry entry)
		{
			entry.RectTransform.SetParent(entriesContainer, false);
			// Each added row adds its height to the window: a 200-unit window plus a 60-unit row
			// becomes 260, and the sum is cut to an integer.
			window.SetHeight((int)(this.window.sizeDelta.y+ entry.RectTransform.sizeDelta.y));
		}

		public void Show()
		{
			transform.SetParent(Env.GetClient().contentPane.GetView<ContentPaneView>().transform, false);
		}
	}
}
