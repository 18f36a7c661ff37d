/*
 * Presents a dialog for choosing the player's personal status. Show fills the view from the
 * current player's status and opens it as a dialog. When the chosen code differs from the stored
 * PERSONAL_STATUS, setStatus posts a localized info line to chat, stores the new code and queues a
 * message with id 379 carrying it to the client. It closes the dialog in every case.
 */
using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.nio;
using com.selmeren.util;

namespace com.selmeren.client.content.chat
{
    public class ChatPlayerStatus : Presenter<ChatPlayerStatusView>
    {
        public ChatPlayerStatus()
        {
            view = ChatPlayerStatusView.Create(this);
        }

        private void initStatus()
        {
            var status = Env.GetMe().getPersonalStatus();
            view.InitStatus(status);
        }

        public void setStatus(int status)
        {
            // Choosing the status already stored skips every side effect and only hides the
            // dialog.
            if (Env.GetInt(DefaultKeySet.PERSONAL_STATUS) != status)
            {
                // Codes other than 0, 5, 6 and 7 keep this empty text, yet they are still stored
                // and sent.
                var messageState = string.Empty;

                if (status == 0)
                {
                    messageState = Env.GetString(
                        DefaultKeySet.LB_TRAY_PERSONAL_STATUS_NORMAL_CHAT_TEXT);
                }
                else if (status == 5)
                {
                    messageState = Env.GetString(
                        DefaultKeySet.LB_TRAY_PERSONAL_STATUS_AWAY_CHAT_TEXT);
                }
                else if (status == 6)
                {
                    messageState = Env.GetString(
                        DefaultKeySet.LB_TRAY_PERSONAL_STATUS_BUSY_CHAT_TEXT);
                }
                else if (status == 7)
                {
                    messageState =
                        Env.GetString(
                            DefaultKeySet.LB_TRAY_PERSONAL_STATUS_INVISIBLE_CHAT_TEXT);
                }

                Env.GetChat().addInfoMessage(messageState);

                Env.Put(DefaultKeySet.PERSONAL_STATUS, status);

                Env.GetClient().addMsg(
                    new Msg.Int((short)379, status));
            }

            Hide();
        }

        public void Show()
        {
            // The view is refreshed from the player's current status on each opening, not only on
            // the first.
            initStatus();
            Env.ShowDialog(view);
        }

        public void Hide()
        {
            View.Hide();
        }
    }
}
