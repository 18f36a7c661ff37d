/*
 * Fetches a server response over HTTP, parses it as XML and turns each action element into client
 * messages or subclass callbacks. run is a Unity coroutine: it gets its URL from createUrl and
 * waits for the download to finish. It then passes each child of the root actions element first to
 * ReadAction, which builds an Action record, and then to processAction, which dispatches on that
 * record's type. Gift actions are not sent at once but collected in pendingGifts, which
 * actionsProcessed sends as one message after every action of the response has been handled.
 * Download and parse failures go to errorOccured instead.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;
using com.selmeren.nio;
using com.selmeren.util;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio.cmd.support;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.nio.elritec
{
    /// <summary>
    /// Subclasses implement the abstract members; the virtual hooks default to doing nothing, so an
    /// action whose hook is not overridden is parsed but has no effect beyond the messages
    /// processAction itself sends through addMsg.
    /// </summary>
    public abstract class AGet
	{
        /// <summary>
        /// Appended directly to the URL_ELRITEC setting key, with no separator, to look up an
        /// alternative base URL; null or empty means only the plain key is used.
        /// </summary>
        protected string elritecPostfix;
        /// <summary>
        /// Stays null until the first gift action arrives; it then collects daily, timed, error and
        /// generic gifts across all actions of one response so that actionsProcessed can send them
        /// together.
        /// </summary>
        protected SGifts pendingGifts;

        /// <summary>
        /// Only stores the postfix; nothing is requested until run is iterated as a coroutine.
        /// </summary>
        public AGet(string elritecPostfix)
        {
            this.elritecPostfix = elritecPostfix;
        }

        /// <summary>
        /// Used as the prefix of every log line this class writes.
        /// </summary>
        protected abstract string getName();
        /// <summary>
        /// Called once at the start of each run, and the returned string is fetched as it is.
        /// </summary>
        protected abstract string createUrl();
        /// <summary>
        /// Receives every outgoing message built from actions, including the collected gifts sent
        /// by actionsProcessed.
        /// </summary>
        protected abstract void addMsg(Msg m);
        protected abstract int getInt(String key, int def);
        protected abstract string getString(String key);
        /// <summary>
        /// In this class it is called only by getElritecBaseUrl, to check whether a
        /// postfix-specific key is present.
        /// </summary>
        protected abstract bool exists(String key);
        protected abstract void updateBalance();

        /// <summary>
        /// A postfix-specific setting wins only when the postfix is non-empty and that key exists;
        /// otherwise the plain URL_ELRITEC setting is used.
        /// </summary>
        protected string getElritecBaseUrl()
        {
            // Example: postfix "2" makes the key DefaultKeySet.URL_ELRITEC + "2"; if that key does
            // not exist, the base key is read instead.
            string url;
            if (!string.IsNullOrEmpty(elritecPostfix) && exists(DefaultKeySet.URL_ELRITEC + elritecPostfix))
            {
                url = getString(DefaultKeySet.URL_ELRITEC + elritecPostfix);
            }
            else
            {
                url = getString(DefaultKeySet.URL_ELRITEC);
            }
            return url;
        }

        /// <summary>
        /// Builds an Action from one action element by walking its children and switching on each
        /// child's name. Scalar values are read through the typed helpers, which look the name up
        /// on the parent element again, so each value comes from the first child element with that
        /// name. Names not listed are ignored and leave their field at its default. Repeated
        /// errorVar elements each add one entry, while rooms and actions are containers whose
        /// children are read in nested loops.
        /// </summary>
        private Action ReadAction(XmlNode element)
        {
            Action action = new Action();
            foreach (XmlNode item in element.ChildNodes)
            {
                // Each child is guarded on its own. A bad value, such as "abc" for an int field or
                // "300" for a byte field, throws inside Convert and is logged. Only that field is
                // left at its default, and the remaining children are still read.
                try
                {
                    switch (item.Name)
                    {
                        case "type":
                            // Enum fields go through GetEnum, so unmatched text yields the enum's
                            // default value instead of throwing.
                            action.type = GetEnum<ActionType>(element, item.Name);
                            break;
                        case "message":
                            action.message = GetStringValue(element, item.Name);
                            break;
                        case "button":
                            action.button = GetStringValue(element, item.Name);
                            break;
                        case "javascriptCall":
                            action.javascriptCall = GetStringValue(element, item.Name);
                            break;
                        case "timing":
                            action.timing = GetStringValue(element, item.Name);
                            break;
                        case "updateBalance":
                            action.updateBalance = GetBoolean(element, item.Name);
                            break;
                        case "name":
                            action.name = GetStringValue(element, item.Name);
                            break;
                        case "result":
                            action.result = GetStringValue(element, item.Name);
                            break;
                        case "retry":
                            // retry and showErrorMessage are parsed as bytes, so only 0 to 255 is
                            // accepted; processAction compares both with 1.
                            action.retry = GetByte(element, item.Name);
                            break;
                        case "encryptedPassword":
                            action.encryptedPassword = GetStringValue(element, item.Name);
                            break;
                        case "ssoProvider":
                            action.ssoProvider = GetEnum<ActionSSOProvider>(element, item.Name);
                            break;
                        case "authToken":
                            action.authToken = GetStringValue(element, item.Name);
                            break;
                        case "giftType":
                            action.giftType = GetStringValue(element, item.Name);
                            break;
                        case "giftResult":
                            action.giftResult = GetEnum<ActionGiftResult>(element, item.Name);
                            break;
                        case "missedDailyGifts":
                            action.missedDailyGifts = GetIntValue(element, item.Name);
                            break;
                        case "playerBalance":
                            action.playerBalance = GetLong(element, item.Name);
                            break;
                        case "credits":
                            action.credits = GetLong(element, item.Name);
                            break;
                        case "bonusCredits":
                            action.bonusCredits = GetLong(element, item.Name);
                            break;
                        case "bonusMultiplier":
                            action.bonusMultiplier = GetFloat(element, item.Name);
                            break;
                        case "bonusReason":
                            action.bonusReason = GetEnum<SGiftBonusReason>(element, item.Name);
                            break;
                        case "headerImage":
                            action.headerImage = GetStringValue(element, item.Name);
                            break;
                        case "giftImage":
                            action.giftImage = GetStringValue(element, item.Name);
                            break;
                        case "headerText":
                            action.headerText = GetStringValue(element, item.Name);
                            break;
                        case "giftName":
                            action.giftName = GetStringValue(element, item.Name);
                            break;
                        case "bodyText":
                            action.bodyText = GetStringValue(element, item.Name);
                            break;
                        case "priority":
                            action.priority = GetIntValue(element, item.Name);
                            break;
                        case "showErrorMessage":
                            action.showErrorMessage = GetByte(element, item.Name);
                            break;
                        case "errorTextId":
                            action.errorTextId = GetIntValue(element, item.Name);
                            break;
                        case "errorVar":
                            // Each errorVar element adds a separate ErrorVar, so several errorVar
                            // siblings keep their order in errorVars; the list is created when the
                            // first one appears.
                            if (action.errorVars == null)
                            {
                                action.errorVars = new List<ErrorVar>();
                            }
                            ErrorVar errorVar = new ErrorVar();
                            // Example:
                            // <errorVar><key>n</key><value>5</value><type>lang</type></errorVar>
                            // gives key "n", value "5" and type lang. A missing key or value child
                            // stays null, and unknown child names are skipped.
                            foreach (XmlNode child in item.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    case "key":
                                        errorVar.key = GetStringValue(item, child.Name);
                                        break;
                                    case "value":
                                        errorVar.value = GetStringValue(item, child.Name);
                                        break;
                                    case "type":
                                        errorVar.type = GetEnum<ErrorVarType>(item, child.Name);
                                        break;
                                }
                            }
                            action.errorVars.Add(errorVar);
                            break;
                        case "rooms":
                            if (action.rooms == null)
                            {
                                action.rooms = new List<Room>();
                            }
                            // Only children named room are read. server maps to host, and port
                            // stays a string here, unlike the action-level port, which is parsed
                            // as an int.
                            foreach (XmlNode child in item.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    case "room":
                                        Room room = new Room();
                                        foreach (XmlNode childChild in child.ChildNodes)
                                        {
                                            switch (childChild.Name)
                                            {
                                                case "server":
                                                    room.host = GetStringValue(child, childChild.Name);
                                                    break;
                                                case "port":
                                                    room.port = GetStringValue(child, childChild.Name);
                                                    break;
                                            }
                                        }
                                        action.rooms.Add(room);
                                        break;
                                }
                            }
                            break;
                        case "actions":
                            if (action.includedActions == null)
                            {
                                action.includedActions = new List<Action>();
                            }
                            foreach (XmlNode child in item.ChildNodes)
                            {
                                switch (child.Name)
                                {
                                    case "action":
                                        // Recursive call: a nested action element is parsed with
                                        // the same rules, so included actions can themselves hold
                                        // actions lists to any depth the XML has.
                                        action.includedActions.Add(ReadAction(child));
                                        break;
                                }
                            }
                            break;
                        case "visitedDays":
                            action.visitedDays = GetIntValue(element, item.Name);
                            break;
                        case "totalDay1":
                            action.totalDay1 = GetIntValue(element, item.Name);
                            break;
                        case "totalDay2":
                            action.totalDay2 = GetIntValue(element, item.Name);
                            break;
                        case "totalDay3":
                            action.totalDay3 = GetIntValue(element, item.Name);
                            break;
                        case "totalDay4":
                            action.totalDay4 = GetIntValue(element, item.Name);
                            break;
                        case "totalDay5":
                            action.totalDay5 = GetIntValue(element, item.Name);
                            break;
                        case "totalDay6":
                            action.totalDay6 = GetIntValue(element, item.Name);
                            break;
                        case "firstSlotDay":
                            action.firstSlotDay = GetIntValue(element, item.Name);
                            break;
                        case "errorMessage":
                            action.errorMessage = GetStringValue(element, item.Name);
                            break;
                        case "transactionId":
                            action.transactionId = GetStringValue(element, item.Name);
                            break;
                        case "title":
                            action.title = GetStringValue(element, item.Name);
                            break;
                        case "network":
                            action.network = GetStringValue(element, item.Name);
                            break;
                        case "machine":
                            action.machine = GetStringValue(element, item.Name);
                            break;
                        case "port":
                            action.port = GetIntValue(element, item.Name);
                            break;
                        case "remainingTimeNextClaim":
                            action.remainingTimeNextClaim = GetIntValue(element, item.Name);
                            break;
                        case "frequencyMultiplier":
                            action.frequencyMultiplier = GetFloat(element, item.Name);
                            break;
                        case "totalDayPercentage1":
                            action.totalDayPercentage1 = GetIntValue(element, item.Name);
                            break;
                        case "totalDayPercentage2":
                            action.totalDayPercentage2 = GetIntValue(element, item.Name);
                            break;
                        case "totalDayPercentage3":
                            action.totalDayPercentage3 = GetIntValue(element, item.Name);
                            break;
                        case "totalDayPercentage4":
                            action.totalDayPercentage4 = GetIntValue(element, item.Name);
                            break;
                        case "totalDayPercentage5":
                            action.totalDayPercentage5 = GetIntValue(element, item.Name);
                            break;
                        case "totalDayPercentage6":
                            action.totalDayPercentage6 = GetIntValue(element, item.Name);
                            break;
                        default:
                            break;
                    }
                }
                catch (Exception e)
                {
                    Logger.warn("Failed to read XmlNode child element: " + item.Name + " , message: " + e.Message);
                }
            }
            return action;
        }

        /// <summary>
        /// Dispatches one parsed action on its type. A result text of "1" counts as success; any
        /// other text, or a missing result (null), counts as failure. Most cases turn the action
        /// into a message for addMsg or call a virtual hook. Gift actions only update pendingGifts,
        /// which actionsProcessed sends later.
        /// </summary>
        protected void processAction(Action action)
        {
            if (action.type == ActionType.unknown)
            {
                Logger.warn(getName() + " unknown action type");
                return;
            }
            Logger.debug("Processing: " + action.type);
            switch (action.type)
            {
                case ActionType.socialNetworkToasterPopup:
                    publishNotify(action);
                    break;
                case ActionType.javascript:
                    if (action.javascriptCall != null)
                    {
                        // timing is passed along even when it is null; only a missing
                        // javascriptCall stops the message.
                        addMsg(new SReqJSCall(action.javascriptCall, action.timing));
                    }
                    else
                    {
                        Logger.warn(getName() + " param javascriptCall is missed!");
                    }
                    break;
                // Like disregard, publishResult and applinkDataResult further down, these types
                // are accepted without any effect, which keeps them out of the default warning.
                case ActionType.popup:
                    break;
                case ActionType.transactionPopup:
                    break;
                case ActionType.updatePlayer:
                    break;
                case ActionType.debug:
                    if (action.message != null)
                    {
                        Logger.warn("[" + getName() + " DebugMsg] " + action.message);
                    }
                    break;
                case ActionType.registerResult:
                    // On success the encrypted password goes into the result and processAuthToken
                    // runs. On failure the third argument is retry == 1, the server's errorMessage
                    // is passed, and processAuthToken is not called.
                    if (action.result == "1")
                    {
                        addMsg(new SGuestRegisterResult(true, action.encryptedPassword, true, string.Empty));
                        processAuthToken(action);
                    }
                    else
                    {
                        addMsg(new SGuestRegisterResult(false, null, action.retry == 1, action.errorMessage));
                    }
                    break;
                case ActionType.loginResult:
                    // Unlike registerResult, processAuthToken runs after both successful and
                    // failed logins.
                    addMsg(new SIngameLoginResult((action.result == "1"), action.encryptedPassword, action.message));
                    processAuthToken(action);
                    break;
                case ActionType.gift:
                    // Created lazily, so a response without gift actions leaves pendingGifts null
                    // and actionsProcessed sends nothing.
                    if (pendingGifts == null)
                    {
                        pendingGifts = new SGifts();
                    }
                    if (action.giftType != null)
                    {
                        // ToLower makes the match case-insensitive, so "Daily" and "DAILY" both
                        // take this branch.
                        if (action.giftType.ToLower() == "daily")
                        {
                            // If the result is not given and showErrorMessage is not 1, this
                            // action records nothing.
                            if (action.giftResult == ActionGiftResult.given)
                            {
                                SGifts.DailyGift dailyGift = new SGifts.DailyGift(action.playerBalance, action.credits, action.bonusCredits, action.bonusMultiplier, action.bonusReason, action.missedDailyGifts);
                                dailyGift.visitedDays = action.visitedDays;
                                // The six totalDay fields become totalBonusDay in order, index 0
                                // to 5, and days absent from the XML stay 0. For example, only
                                // totalDay1=100 gives {100,0,0,0,0,0}.
                                dailyGift.totalBonusDay = new int[] {
                                    action.totalDay1,
                                    action.totalDay2,
                                    action.totalDay3,
                                    action.totalDay4,
                                    action.totalDay5,
                                    action.totalDay6
                                };
                                dailyGift.firstSlotDay = action.firstSlotDay;
                                pendingGifts.setDailyGift(dailyGift);
                            }
                            else if (action.showErrorMessage == 1)
                            {
                                // errorTextId selects the message; each ErrorVar is added with a
                                // flag that is true only when its type is lang.
                                SGifts.DailyGiftError dailyGiftError = new SGifts.DailyGiftError(action.errorTextId);
                                if (action.errorVars != null)
                                foreach (ErrorVar errorVar in action.errorVars)
                                {
                                    dailyGiftError.addErrorVar(errorVar.key, errorVar.value, errorVar.type == ErrorVarType.lang);
                                }
                                pendingGifts.setDailyGiftError(dailyGiftError);
                            }
                        }
                        else if (action.giftType.ToLower() == "timed")
                        {
                            if (action.giftResult == ActionGiftResult.given)
                            {
                                SGifts.TimedGift timedGift = new SGifts.TimedGift(action.playerBalance, action.credits, action.bonusCredits, action.bonusMultiplier, action.bonusReason);
                                timedGift.visitedDays = action.visitedDays;
                                timedGift.firstSlotDay = action.firstSlotDay;
                                timedGift.frequencyMultiplier = action.frequencyMultiplier;
                                timedGift.totalDayPercentage = new int[] {
                                    action.totalDayPercentage1,
                                    action.totalDayPercentage2,
                                    action.totalDayPercentage3,
                                    action.totalDayPercentage4,
                                    action.totalDayPercentage5,
                                    action.totalDayPercentage6
                                };
                                pendingGifts.setTimedGift(timedGift);
                            }
                            else if (action.showErrorMessage == 1)
                            {
                                SGifts.DailyGiftError dailyGiftError = new SGifts.DailyGiftError(action.errorTextId);
                                if (action.errorVars != null)
                                foreach (ErrorVar errorVar in action.errorVars)
                                {
                                    dailyGiftError.addErrorVar(errorVar.key, errorVar.value, errorVar.type == ErrorVarType.lang);
                                }
                                pendingGifts.setDailyGiftError(dailyGiftError);
                            }
                        }
                        else
                        {
                            // Any other gift type becomes a GenericGift whether it was given or
                            // not. The given flag travels inside it, and priority sets its place
                            // when actionsProcessed sorts the list.
                            SGifts.GenericGift genericGift = new SGifts.GenericGift(action.giftType, action.giftResult == ActionGiftResult.given, action.playerBalance, action.credits,
                                action.headerImage, action.giftImage, action.headerText, action.giftName, action.bodyText);
                            genericGift.priority = action.priority;
                            pendingGifts.genericGifts.Add(genericGift);
                        }
                    }
                    else
                    {
                        Logger.warn(getName() + " gift type is missing!");
                    }
                    break;
                case ActionType.appleInAppPurchaseResult:
                    // Apple results go straight out as a message. The Android, Amazon and Samsung
                    // results below all go through the purchaseServerVerificationResponce hook
                    // with the same three values.
                    addMsg(new SAppleInAppPurchaseResult(action.result == "1", action.transactionId, action.errorMessage));
                    break;
                case ActionType.androidInAppPurchaseResult:
                    purchaseServerVerificationResponce(action.result == "1", action.errorMessage, action.transactionId);
                    break;
                case ActionType.amazonInAppPurchaseResult:
                    purchaseServerVerificationResponce(action.result == "1", action.errorMessage, action.transactionId);
                    break;
                case ActionType.samsungInAppPurchaseResult:
                    purchaseServerVerificationResponce(action.result == "1", action.errorMessage, action.transactionId);
                    break;
                case ActionType.ssoLoginResult:
                    addMsg(new SSSOLoginResult(action.result == "1", action.name, action.encryptedPassword, action.showErrorMessage == 1));
                    processAuthToken(action);
                    break;
                case ActionType.ssoRegisterResult:
                    addMsg(new SSSORegisterResult(action.result == "1", action.encryptedPassword, action.showErrorMessage == 1));
                    processAuthToken(action);
                    break;
                case ActionType.requestCredentialsResult:
                    addMsg(new SRequestCredentialsResult(action.result == "1", action.showErrorMessage == 1));
                    break;
                case ActionType.checkVersionResult:
                    checkVersionResult(action);
                    break;
                case ActionType.changeUsernameResult:
                    changeUsernameResult(action.result == "1");
                    processAuthToken(action);
                    break;
                case ActionType.createGuestResult:
                    createGuestResult(action.result == "1", action.name, action.encryptedPassword);
                    break;
                case ActionType.temporaryProductPackages:
                    productPackages(action.result);
                    break;
                case ActionType.disregard:
                case ActionType.publishResult:
                    break;
                case ActionType.userDataResult:
                    userDataResult(action.result);
                    break;
                case ActionType.getSuggestedRoomResult:
                    getSuggestedRoomResult(action.result == "1", action.machine, action.port);
                    break;
                case ActionType.joinRoom:
                    joinRoom(action.rooms);
                    break;
                case ActionType.timedGiftTimer:
                    // Sets a static timer on the gift header class directly, not through addMsg,
                    // using the remaining time as parsed.
                    content.header.AbstractGiftTimer.setTime(action.remainingTimeNextClaim);
                    break;
                case ActionType.getPushActionsResult:
                    // Nested actions are handed to the hook as parsed; processAction is not
                    // applied to them here.
                    getPushActionsResult(action.includedActions);
                    break;
                case ActionType.applinkDataResult:
                    break;
                default:
                    Logger.warn(getName() + " unprocessed action type - " + action.type);
                    break;
            }
        }

        /// <summary>
        /// Each yield return null suspends the coroutine until its runner resumes it, so the caller
        /// keeps running while the download is in progress. The caller must keep iterating until
        /// the enumerator ends for any result to be handled.
        /// </summary>
        public IEnumerator run()
        {
            XmlDocument document = new XmlDocument();
            string url = createUrl();
            // Decided once, before the request, so the URL and the answer are either both logged
            // or both skipped.
            bool logUrl = NeedLogUrlForCurrentMsg();
            if (logUrl)
            {
                Logger.info(getName() + ": " + url);
            }
            using (WWW www = new WWW(url))
            {
                while (!www.isDone)
                {
                    yield return null;
                }
                if (logUrl)
                {
                    // Only the first 1000 characters are logged; a 2500-character answer shows its
                    // first 1000 characters followed by "...".
                    Logger.debug(getName() + ": GET answered: " + (www.text.Length <= 1000 ? www.text : www.text.Substring(0, 1000) + "..."));
                }
                // A null or empty error string means the download succeeded.
                if (string.IsNullOrEmpty(www.error))
                {
                    try
                    {
                        // LoadXml throws on malformed text. That exception, and any thrown while
                        // processing actions, is caught below, so errorOccured runs and
                        // actionsProcessed does not. Actions handled before the failure keep their
                        // effects.
                        document.LoadXml(www.text);
                        XmlNodeList rootNodes = document.ChildNodes;
                        foreach (XmlNode rootNode in rootNodes)
                        {
                            // Only top-level nodes named actions are processed; every other
                            // top-level node is logged and skipped.
                            if (rootNode.Name == "actions")
                            {
                                IEnumerator actions = rootNode.ChildNodes.GetEnumerator();
                                // Every child node is treated as an action, whatever its name.
                                while (actions.MoveNext())
                                {
                                    XmlNode actionNode = (XmlNode)actions.Current;
                                    Action action = ReadAction(actionNode);

                                    processAction(action);
                                }
                            }
                            else
                            {
                                Logger.warn(getName() + " unknown element: " + rootNode.Name);
                            }
                        }
                        // Runs once after all actions, so the collected gifts go out as a single
                        // message.
                        actionsProcessed();
                    }
                    catch (Exception e)
                    {
                        errorOccured(e);
                    }
                }
                else
                {
                    // Download errors reach errorOccured wrapped in an IngameIOException built
                    // from the WWW error text.
                    errorOccured(new IngameIOException(www.error));
                }
            }
            yield break;
        }

        /// <summary>
        /// The virtual methods from here on are empty defaults called from processAction or run; a
        /// subclass overrides the ones whose results it must act on.
        /// </summary>
        protected virtual void getPushActionsResult(List<Action> includedActions)
        {
        }

        protected virtual void joinRoom(List<Room> rooms)
        {
        }

        protected virtual void getSuggestedRoomResult(bool success, string machine, int port)
        {
        }

        protected virtual void userDataResult(string s)
        {
        }

        protected virtual void changeUsernameResult(bool success)
        {
        }

        protected virtual void productPackages(string result)
        {
        }

        protected virtual void createGuestResult(bool result, string userName, string pass)
        {
        }

        /// <summary>
        /// Called after successful registration, every login, SSO login and registration, and
        /// username changes, with the whole Action, whose authToken field carries any token the
        /// server sent.
        /// </summary>
        protected virtual void processAuthToken(Action action)
        {
        }

        /// <summary>
        /// Receives both download errors and exceptions from parsing or processing; the default
        /// ignores them.
        /// </summary>
        protected virtual void errorOccured(Exception e)
        {
        }

        /// <summary>
        /// Sends pendingGifts only if it holds at least one gift or error. An SGifts created by a
        /// gift action whose branch recorded nothing is therefore not sent.
        /// </summary>
        protected virtual void actionsProcessed()
        {
            if (pendingGifts != null)
            {
                if (pendingGifts.genericGifts.Count > 0 || pendingGifts.dailyGift != null
                    || pendingGifts.dailyGiftError != null || pendingGifts.timedGift != null)
                {
                    if (pendingGifts.genericGifts.Count > 0)
                    {
                        // Sorts ascending by priority, so priorities 5, 2, 9 become 2, 5, 9.
                        // List.Sort is not stable, so gifts with equal priority may change order.
                        pendingGifts.genericGifts.Sort(delegate(SGifts.GenericGift g1, SGifts.GenericGift g2)
                        {
                            return g1.priority - g2.priority;
                        });
                    }
                    addMsg(pendingGifts);
                }
            }
        }

        protected virtual void publishNotify(Action notify)
        {
        }

        protected virtual void checkVersionResult(Action result)
        {
        }

        /// <summary>
        /// The default -1 matches none of the IDs in NeedLogUrlForCurrentMsg, so request logging is
        /// off unless a subclass returns one of them.
        /// </summary>
        protected virtual int GetParentMsgID()
        {
            return -1;
        }

        /// <summary>
        /// A missing field and text that Enum.Parse rejects both yield default(T). Parsing is
        /// case-sensitive and also accepts the enum's numeric values written as text.
        /// </summary>
        private T GetEnum<T>(XmlNode element, string fieldName)
        {
            if (element[fieldName] != null)
            {
                try
                {
                    return (T)Enum.Parse(typeof(T), element[fieldName].InnerText);
                }
                catch (Exception e)
                {
                    Logger.error("Exception while parsing enum: " + element[fieldName].InnerText + ", " + e.Message);
                    return default(T);
                }
            }
            else
            {
                return default(T);
            }
        }

        protected virtual void purchaseServerVerificationResponce(bool success, string errorMessage, string transactionID)
        {
        }

        /// <summary>
        /// Reads the first child element with this name; the result is null when it is absent and
        /// an empty string when it is present but empty.
        /// </summary>
        protected string GetStringValue(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return node[fieldName].InnerText;
            }
            return null;
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "true" or "false" in any letter case. Text such as "1"
        /// throws FormatException, which ReadAction catches.
        /// </summary>
        protected bool GetBoolean(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return Convert.ToBoolean(node[fieldName].InnerText);
            }
            return false;
        }

        /// <summary>
        /// Text outside 0 to 255 throws OverflowException; a missing element gives 0.
        /// </summary>
        protected byte GetByte(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return Convert.ToByte(node[fieldName].InnerText);
            }
            return 0;
        }

        /// <summary>
        /// A missing element gives 0, which callers cannot tell apart from an explicit 0 in the
        /// XML.
        /// </summary>
        protected int GetIntValue(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return Convert.ToInt32(node[fieldName].InnerText);
            }
            return 0;
        }

        protected long GetLong(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return Convert.ToInt64(node[fieldName].InnerText);
            }
            return 0L;
        }

        /// <summary>
        /// Convert.ToSingle parses the text with the current culture's number format.
        /// </summary>
        protected float GetFloat(XmlNode node, string fieldName)
        {
            if (node[fieldName] != null)
            {
                return Convert.ToSingle(node[fieldName].InnerText);
            }
            return 0.0f;
        }

        /// <summary>
        /// Logging of the request and its answer is limited to messages whose parent ID is one of
        /// these four values.
        /// </summary>
        private bool NeedLogUrlForCurrentMsg()
        {
            int currentMsgId = GetParentMsgID();
            return currentMsgId == 370
                || currentMsgId == 729
                || currentMsgId == 710
                || currentMsgId == 733;
        }
    }
}
