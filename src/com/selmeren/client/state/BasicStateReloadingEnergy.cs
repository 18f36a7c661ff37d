/*
 * A faster reloading state. On the parameter request it sends the login at once. On login success
 * it records the game id, connects chat if the content pane and chat exist, and sends MC_LOADED.
 * It updates the loading status text at each step. Other ids go to BasicStateReloading.
 */
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using Msg = com.selmeren.nio.Msg;

namespace com.selmeren.client.state
{
	public class BasicStateReloadingEnergy : BasicStateReloading
	{
		public BasicStateReloadingEnergy()
		{
		}

		public override void processMessage(Msg m)
		{
			switch (m.getId())
			{
				case Protocol.SC_REQ_PARAMS:
					client.setLoadingStatus("Receiving data...");
					addMsg(Env.GetClient().GetLoginMsg(true));
					client.setLoadingStatus("Logging in...");
					break;
				case Protocol.SC_LOGIN_OK:
					client.setLoadingStatus("Creating application...");
					waitingForBankAnswer = false;
					listener.setThisGameID(((SLoginOK) m).gameId);
					if (client.contentPane != null && client.contentPane.chat != null)
					{
						client.contentPane.chat.connect();
					}

					addMsg(Protocol.MC_LOADED);
					client.setLoadingStatus("Receiving room info...");
					break;
				default:
					base.processMessage(m);
					break;
			}
		}

		public override string ToString()
		{
			return "FastReloading";
		}
	}
}
