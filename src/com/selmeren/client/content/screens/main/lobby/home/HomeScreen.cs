using com.selmeren.client.content.screens.main.game.creategame;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.phone;
using com.selmeren.util;

namespace com.selmeren.client.content.screens.main.lobby.home
{
	/// <summary>
	/// The home screen of the lobby, from which the player starts a game or goes to the rooms.
	/// Each game makes its own home screen and view.
	/// </summary>
	public abstract class HomeScreen : SimplePresenter<HomeScreenView>
	{
		public HomeScreenView getView()
		{
			return View;
		}

		/// <summary>
		/// The server offers a game in place of the one asked for.
		/// </summary>
		public virtual void suggestedSettings(SUnqueue m)
		{
			new SuggestedGameDialog(m).show();
		}

		/// <summary>
		/// Goes to the room list.
		/// </summary>
		public virtual void rooms()
		{
			Env.GetClient().contentPane.ShowLandingScreen();
		}

		/// <summary>
		/// Home screens that hold the chat show it; the plain one has none.
		/// </summary>
		public virtual void ShowChat()
		{
		}

		public void OnShowMenu()
		{
			MainMenu.Instance.ShowRoomListMenu();
		}

		/// <summary>
		/// Called when the client has loaded, to show the data the home screen holds.
		/// </summary>
		public virtual void PostLoadingActions()
		{
			View.Refresh();
		}

		/// <summary>
		/// Called when the client has reloaded after a reconnect or a room change.
		/// </summary>
		public virtual void PostReloadingActions()
		{
			View.Refresh();
		}
	}
}
