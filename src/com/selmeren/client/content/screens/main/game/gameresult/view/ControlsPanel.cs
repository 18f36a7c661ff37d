namespace com.selmeren.client.content.screens.main.game.gameresult.view {
	using com.selmeren.client.data;
	using com.selmeren.client.gui.ugui;
	using com.selmeren.client.nio;
	using com.selmeren.client.nio.cmd;
	using com.selmeren.util;
	using TMPro;
	using UnityEngine;
	using UnityEngine.UI;

	/// <summary>
	/// The Class ControlsPanel.
	/// </summary>
	/// <seealso cref= com.selmeren.client.gui.ugui.RectTransformPanel </seealso>
	public class ControlsPanel : RectTransformPanel {

		/// <summary>
		/// The gsid label.
		/// </summary>
		[SerializeField]
		private TextMeshProUGUI gsidLabel;

		/// <summary>
		/// The final screen.
		/// </summary>
		[SerializeField]
		private Button finalScreen;

		/// <summary>
		/// The close.
		/// </summary>
		[SerializeField]
		private Button close;

		/// <summary>
		/// The wait timer.
		/// </summary>
		[SerializeField]
		private AlarmClock waitTimer;

		/// <summary>
		/// The time out handler.
		/// </summary>
		private static AlarmClock.TimeOutHandler pt;

		/// <summary>
		/// Constructor of the class.
		/// </summary>
		public ControlsPanel() {
		}

		/// <summary>
		/// Gets controls panel.
		/// 
		/// @param gameResults the game results
		/// @return the controls panel
		/// </summary>
		public static ControlsPanel Create(GameResultScreen gameResults) {
			ControlsPanel panel = Env.GetPrefab2<ControlsPanel>("GameResults/ControlsPanel");
			// Shows the final table and greys out the result screen.
			panel.finalScreen.onClick.AddListener(() => {
				gameResults.ShowFinalScreen(true);
			});

			panel.finalScreen.SetText(Env.GetString(DefaultKeySet.LB_FINAL_SCREEN));
			panel.close.SetText(Env.GetString(DefaultKeySet.LB_CLOSE));
			panel.close.onClick.AddListener(() => {
				// Player state 1 returns to the main screen; the state is reset to 1 there except
				// in game 173, where it is left as is.
				if (Env.GetClient().listener.getPlayerState() == 1) {
					Env.GetClient().contentPane.showMainScreen();
					if (gameResults.m.getId() != 173) {
						Env.GetClient().listener.setState(1);
					}
				} else if (gameResults.m.getId() == 173) {
					//Leave tournament
					Env.GetClient().addMsg(Protocol.MC_LEAVE_GAME);
				} else {
					// Otherwise returns to whichever screen the listener reports for before or
					// after the result.
					Env.GetClient().contentPane.showScreen(Env.GetClient().listener.getPrePostResultScreenType());
				}
			});
			// When the wait timer runs out the client goes to the lobby, whatever state the close
			// button would have checked.
			panel.waitTimer.TimeOut += () => {
				Env.GetClient().contentPane.showScreen(MainScreenType.LOBBY);
			};
			return panel;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="ControlsPanel"/> class.
		/// </summary>
		/// <param name="finalScreenEnabled">if set to <c>true</c> [final screen enabled].</param>
		/// <param name="closeEnabled">if set to <c>true</c> [close enabled].</param>
		/// <param name="timeToShow">The time to show.</param>
		public void init(bool finalScreenEnabled, bool closeEnabled, int timeToShow) {
			// Sets button visibility first; that call hides the timer, so it must come before the
			// timer is shown again below.
			init(finalScreenEnabled, closeEnabled);
			waitTimer.SetVisible(true);
			// The timer length is timeToShow, in whatever unit AlarmClock uses.
			waitTimer.TotalTime = timeToShow;
			waitTimer.StartTimer();
		}

		/// <summary>
		/// Inits the specified final screen enabled.
		/// 
		/// @param finalScreenEnabled the final screen enabled
		/// @param closeEnabled       the close enabled
		/// </summary>
		public void init(bool finalScreenEnabled, bool closeEnabled) {
			finalScreen.SetVisible(finalScreenEnabled);
			close.SetVisible(closeEnabled);
			waitTimer.SetVisible(false);
		}

		/// <summary>
		/// Sets the gsid.
		/// 
		/// @param m the new gsid
		/// </summary>
		public void setGsid(SRoundResult m) {
			// The gsid line is shown only for money rounds; otherwise the label text is set to
			// null.
			gsidLabel.text = (m.money ? Env.GetString(DefaultKeySet.LB_GSID) + m.gsid : null);
		}

		/// <summary>
		/// Hide buttons.
		/// </summary>
		public void hideButtons() {
			// Only the final-screen button is hidden; close stays as it was.
			finalScreen.SetVisible(false);
		}
	}
}
