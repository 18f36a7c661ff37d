/*
 * Handles a login that failed because the name is already in use. The constructor creates the view
 * and shows it at once. The two button handlers both hide and dispose the view, then either force
 * a reconnect to the game server or send the client back to the login screen.
 */
using com.selmeren.client.content.dialogs.gameerrors.view;
using com.selmeren.client.data;
using com.selmeren.client.data.room;
using com.selmeren.util;
using Application = UnityEngine.Application;

namespace com.selmeren.client.content.dialogs.gameerror
{
    public class NameInUseErrorDialog : Presenter<INameInUseErrorDialogView>
    {
        private readonly string gameName;

        public NameInUseErrorDialog(string gameName)
        {
            this.gameName = gameName;
            view = CreateView();
            view.Show();
        }

        protected INameInUseErrorDialogView CreateView()
        {
            return NameInUseErrorDialogViewPhone.Create(this, gameName);
        }

        public void ForceLogin()
        {
            view.Hide();
            view.Dispose();
            // The flag is stored in Env before either reconnect call is made.
            Env.Put(DefaultKeySet.LOGIN_FAILED_NAME_IN_USE, true);
            // With a content pane, the client switches to a Room built from the configured game
            // port and server address; without one, it changes room by port alone.
            if (Env.GetClient().contentPane != null)
            {
                var room = new Room(Env.GetInt(DefaultKeySet.GAME_PORT));
                room.address = Env.GetString(DefaultKeySet.GAME_SERVER);
                Env.GetClient().listener.SwitchRoom(room, false, false);
            }
            else
            {
                Env.GetClient().listener.doChangeRoom(null, Env.GetInt(DefaultKeySet.GAME_PORT), true);
            }
        }

        public void CancelAction()
        {
            view.Hide();
            view.Dispose();
            Env.GetClient().listener.ReturnToLoginScreen();
        }
    }
}
