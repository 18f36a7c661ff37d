/*
 * Plain data record that AGet.ReadAction fills from one action element and that processAction
 * reads. Any field without a matching child element keeps its default: null, 0, false, or the
 * enum's default value.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.nio.cmd.support;

namespace com.selmeren.client.nio.elritec
{
    public class Action
    {
        public ActionType type;
        public string message;
        public string button;
        public string javascriptCall;
        public string timing;
        public bool updateBalance;
        public string name;
        /// <summary>
        /// The text "1" means success to processAction; any other value or null means failure.
        /// </summary>
        public string result;
        /// <summary>
        /// Compared with 1 on a failed registration and passed on as a flag.
        /// </summary>
        public int retry;
        public string encryptedPassword;
        public ActionSSOProvider ssoProvider;
        public string authToken;
        public string giftType;
        public ActionGiftResult giftResult;
        public int missedDailyGifts;
        public long playerBalance;
        public long credits;
        public long bonusCredits;
        public float bonusMultiplier;
        public SGiftBonusReason bonusReason;
        public int remainingTimeNextClaim;
        public float frequencyMultiplier;
        public int totalDayPercentage1;
        public int totalDayPercentage2;
        public int totalDayPercentage3;
        public int totalDayPercentage4;
        public int totalDayPercentage5;
        public int totalDayPercentage6;
        public string headerImage;
        public string giftImage;
        public string headerText;
        public string giftName;
        public string bodyText;
        public int priority;
        public int showErrorMessage;
        public int errorTextId;
        public List<ErrorVar> errorVars;
        public int visitedDays;
        /// <summary>
        /// totalDay1 to totalDay6 are copied in order into a daily gift's totalBonusDay array.
        /// </summary>
        public int totalDay1;
        public int totalDay2;
        public int totalDay3;
        public int totalDay4;
        public int totalDay5;
        public int totalDay6;
        public int firstSlotDay;
        public string errorMessage;
        public string transactionId;
        public string title;
        public string network;
        public string suggestedName;
        public string avatarUrl;
        public string machine;
        public int port;
        public List<Room> rooms;
        /// <summary>
        /// Actions nested inside an actions child, each parsed by the same recursive ReadAction
        /// call.
        /// </summary>
        public List<Action> includedActions;
    }
}
