/*
 * Runs one HTTP GET call described by an SElritecCall and routes its outcome into the game client.
 * The base class AGet drives the request through the coroutine that start launches and calls back
 * into the overrides here, which read settings through Env, post messages to the client and
 * forward results to the client's listener. The call's parentMsgID decides which failure answer
 * errorOccured sends, so the listed request kinds still get a reply when the request fails. Push
 * actions, user data, room suggestions and room lists are turned into client steps such as a room
 * change, a login or a profile update.
 */
using System;
using Facebook.MiniJSON;
using com.selmeren.util.support;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.content;
using com.selmeren.client.content.notify;
using com.selmeren.client.content.dialogs.gameerrors;
using com.selmeren.push;
using UnityEngine;
using System.Collections.Generic;
using com.selmeren.util;
using com.selmeren.nio;
using com.selmeren.client.data;
using LitJson;

namespace com.selmeren.client.nio.elritec
{
    public class Elritec : AGet
    {
        /// <summary>
        /// The call this request serves: its url, whether that url is encrypted, and the parent
        /// message id that picks the failure reply.
        /// </summary>
        private readonly SElritecCall msg;

        /// <summary>
        /// The base receives the string stored under URL_ELRITEC_POSTFIX, with an empty string as
        /// the default.
        /// </summary>
        public Elritec(SElritecCall msg) : base(Env.GetString(DefaultKeySet.URL_ELRITEC_POSTFIX, string.Empty))
        {
            this.msg = msg;
        }

        public void start()
        {
            // run comes from AGet; as a coroutine it spans frames, so results arrive later through
            // the overrides below rather than before start returns.
            Env.StartCoroutine(run());
        }

        protected override String getName()
        {
            return "AGetClient";
        }

        protected override string createUrl()
        {
            // An encrypted payload is sent as the value of a single params argument after the base
            // URL; a plain url is appended to the base URL unchanged.
            if (msg.encrypted) {
                return getElritecBaseUrl() + "params=" + msg.url;
            }
            return getElritecBaseUrl() + msg.url;
        }

        /// <summary>
        /// errorOccured uses this to hand the client either a failure result or the original call
        /// message.
        /// </summary>
        protected override void addMsg(Msg m)
        {
            Env.GetClient().addMsg(m);
        }

        protected override int getInt(string key, int def)
        {
            return Env.GetInt(key, def);
        }

        protected override string getString(string key)
        {
            return Env.GetString(key);
        }

        protected override bool exists(string key)
        {
            return Env.Exists(key);
        }

        protected override void updateBalance()
        {
            // Asks the server for a fresh bank balance and records under
            // ITS_POSSIBLE_THAT_WE_GOT_A_GIFT that a gift may be pending.
            Env.GetClient().addMsg(Protocol.MC_REQ_BANK_BALANCE);
            Env.INSTANCE.put(DefaultKeySet.ITS_POSSIBLE_THAT_WE_GOT_A_GIFT, true);
        }

        protected override void errorOccured(Exception e)
        {
            // Picks a failure reply by the parent message id: requests answered through the
            // listener get their result method called with a failure value, login and registration
            // calls get a result message whose success flag is false, and a few ids get the
            // original call message posted back unchanged. Ids not listed here get no reply, and
            // the exception itself is not passed on.
            switch (msg.parentMsgID)
            {
                case Protocol.MC_CHECK_VERSION:
                    checkVersionResult(new Action());
                    break;
                case Protocol.MC_CHANGE_USERNAME:
                    changeUsernameResult(false);
                    break;
                case Protocol.MC_CREATE_GUEST:
                    createGuestResult(false, string.Empty, string.Empty);
                    break;
                case 710:
                    addMsg(msg);
                    break;
                case Protocol.MC_SSSO_LOGIN:
                    addMsg(new SSSOLoginResult(false, null, null, true));
                    break;
                case Protocol.MC_SSSO_REGISTER:
                    addMsg(new SSSORegisterResult(false, null, true));
                    break;
                case Protocol.MC_REQUEST_CREDENTIALS:
                    addMsg(new SRequestCredentialsResult(false, true));
                    break;
                case Protocol.SI_BANK_DOWNLOAD_VERIFY_RECEIPT_RESULT:
                    addMsg(msg);
                    break;
                case Protocol.MC_GET_SUGGESTED_ROOM:
                    // With success false, getSuggestedRoomResult goes straight to the no-server
                    // dialog, so the null machine and -1 port are never read.
                    getSuggestedRoomResult(false, null, -1);
                    break;
                case Protocol.MC_GET_PUSH_ACTIONS:
                    // An empty list means no actions run, but if the app was opened from a push
                    // the branch below still loads user data and asks for a suggested room.
                    getPushActionsResult(new List<Action>());
                    break;
                case Protocol.MC_TRIAL_SSSO_CREATE_USER:
                    addMsg(new SGuestRegisterResult(false, null, true, string.Empty));
                    break;
                case Protocol.MC_TRIAL_SSSO_LOGIN:
                    addMsg(new SIngameLoginResult(false, null, "Internal server error"));
                    break;
                case Protocol.MC_UPDATE_GIFT_CONSUMPTION:
                    addMsg(msg);
                    break;
            }
        }

        protected override void getPushActionsResult(List<Action> includedActions)
        {

            // When the app was opened from a push, a joinRoom action runs before all others; the
            // flag is cleared first, so any later call takes the plain branch.
            if (OneSignalManager.IsAppOpenedFromPush)
            {
                OneSignalManager.IsAppOpenedFromPush = false;
                bool foundJoinRoom = false;
                for (int i = 0; i < includedActions.Count; i++)
                {
                    if (includedActions[i].type == ActionType.joinRoom)
                    {
                        foundJoinRoom = true;
                        processAction(includedActions[i]);
                        // Removing the action keeps the foreach below from running it twice, and
                        // breaking right after keeps the index valid. Only the first joinRoom is
                        // moved ahead: for [notify, joinRoom, joinRoom] the second item runs
                        // first, then notify and the remaining joinRoom in list order.
                        includedActions.RemoveAt(i);
                        break;
                    }
                }

                // Without a joinRoom action the player still needs a room, so user data is loaded
                // and a suggested room is requested from the listener.
                if (!foundJoinRoom)
                {
                    // we're still logging in
                    Env.GetClient().LoadUserData();
                    Env.GetClient().listener.GetSuggestedRoom();
                }
                foreach (Action pa in includedActions)
                {
                    processAction(pa);
                }
            }
            else
            {
                foreach (Action pa in includedActions)
                {
                    processAction(pa);
                }
            }
        }

        protected override void publishNotify(Action notify)
        {
            Env.ShowNotify(new PublishNotify(notify.title, notify.message, notify.network));
        }

        protected override void checkVersionResult(Action result)
        {
            Env.GetClient().listener.checkVersionResult(result);
        }

        protected override void changeUsernameResult(bool success)
        {
            Env.GetClient().listener.changeUserNameResult(success);
        }

        protected override void createGuestResult(bool result, string userName, string pass)
        {
            Env.GetClient().listener.createGuestResult(result, userName, pass);
        }

        protected override void processAuthToken(Action action)
        {
            // Only a result of "1" with a non-null token passes the token on; any other answer is
            // dropped silently.
            if (action.result == "1" && action.authToken != null)
            {
                Env.GetClient().listener.authToken(action.authToken);
            }
        }

        /// <summary>
        /// Walks the JSON token by token: whenever a property name matches one of the known profile
        /// fields, the next token is read and its value stored as a string in a CSetUserData
        /// message. Names match at any nesting depth, tokens of unknown properties fall through the
        /// loop, and a field whose value is null or an object is left out. Values are converted
        /// with ToString, so {"city":"Rome","newsletter":true} stores city "Rome" and newsletter
        /// "True".
        /// </summary>
        protected override void userDataResult(string result)
        {
            Debug.LogWarning("UserDataResult received");
            JsonReader reader = new JsonReader(result);
            CSetUserData childMsg = new CSetUserData();
            while (!reader.EndOfJson)
            {
                if (reader.Read() && reader.Token == JsonToken.PropertyName)
                {
                    if (reader.Value.ToString() == "firstname")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.firstname, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "lastname")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.lastname, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "gender")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.gender, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "street")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.street, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "streetnr")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.streetnr, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "city")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.city, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "country")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.country, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "language")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.language, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "birthday")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.birthday, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "newsletter")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.newsletter, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "email")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.email, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "zipcode")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.zipcode, reader.Value.ToString());
                        }
                    }
                    else if (reader.Value.ToString() == "password")
                    {
                        if (reader.Read() && reader.Value != null)
                        {
                            childMsg.fields.Put(CSetUserDataField.password, reader.Value.ToString());
                        }
                    }
                }
            }
            // The message is applied even when no name matched, in which case it carries no
            // fields.
            Env.INSTANCE.getClient().contentPane.SetUserData(childMsg);                    
        }

        protected override void purchaseServerVerificationResponce(bool success, string errorMessage, string transactionID)
        {
            Env.GetClient().listener.purchaseServerVerification(success, errorMessage, transactionID);
        }

        protected override void getSuggestedRoomResult(bool success, string machine, int port)
        {
            if (success)
            {
                // The progress bar is turned on only when the preload panel exists and is showing,
                // ahead of the login or room change below.
                if (Env.GetClient().PreloadPanel != null && Env.GetClient().PreloadPanel.IsVisible())
                {
                    Env.GetClient().PreloadPanel.SetProgressbarVisible(true);
                }

                // The same host and port as the stored game server means the client already
                // targets the suggested room, so it only logs in again when disconnected; any
                // other pair switches rooms.
                if (Env.GetString(DefaultKeySet.GAME_SERVER).Equals(machine) && Env.GetInt(DefaultKeySet.GAME_PORT).Equals(port))
                {
                    // already in same room
                    if (Env.GetClient().listener.getPlayerState() == PlayerState.DISCONNECTED)
                    {
                        Env.GetClient().login();
                    }
                }
                else
                {
                    Env.GetClient().listener.doChangeRoom(machine, port, true);
                }
            }
            else
            {
                Logger.debug("getSuggestedRoomResult false - Kick Morgan to fix this");
                // Reached on a false answer and on the error path from errorOccured.
                DefaultErrorDialog.ShowNoServerError(true);
            }
        }

        protected override void joinRoom(List<Room> rooms)
        {
            // A null or empty list does nothing.
            if (rooms != null && rooms.Count > 0)
            {
                System.Random rand = new System.Random();
                // Picks one room uniformly: with three rooms Next(0, 3) returns 0, 1 or 2.
                int next = rand.Next(0, rooms.Count);
                if (Env.GetClient().PreloadPanel != null && Env.GetClient().PreloadPanel.IsVisible())
                {
                    Env.GetClient().PreloadPanel.SetProgressbarVisible(true);
                }
                // Int32.Parse throws FormatException when the port string is not a whole number.
                Env.GetClient().listener.doChangeRoom(rooms[next].host, Int32.Parse(rooms[next].port), true);
            }
        }

        /// <summary>
        /// Gives AGet the same parent id that errorOccured switches on.
        /// </summary>
        protected override int GetParentMsgID()
        {
            return msg.parentMsgID;
        }
    }
}
