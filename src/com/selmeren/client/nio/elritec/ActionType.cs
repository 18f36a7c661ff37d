/*
 * Numbers action kinds from 1 to 28 with no gaps, with 0 as the default and an alias for it.
 */
using UnityEngine;

namespace com.selmeren.client.nio.elritec {
    public enum ActionType {
        NULL = 0, // default value
        /// <summary>
        /// Because unknown and NULL share the value 0, a switch can use only one of them as a case
        /// label.
        /// </summary>
        unknown = NULL, // a missing or unparsable type reads as the default
        /// <summary>
        /// New kinds need new numbers, since each existing number already stands for one kind.
        /// </summary>
        socialNetworkToasterPopup = 1,
        popup = 2,
        transactionPopup = 3,
        javascript = 4,
        updatePlayer = 5,
        registerResult = 6,
        loginResult = 7,
        debug = 8,
        disregard = 9,
        gift = 10,
        appleInAppPurchaseResult = 11,
        androidInAppPurchaseResult = 12,
        amazonInAppPurchaseResult = 13,
        samsungInAppPurchaseResult = 14,
        ssoLoginResult = 15,
        ssoRegisterResult = 16,
        requestCredentialsResult = 17,
        userDataResult = 18,
        checkVersionResult = 19,
        changeUsernameResult = 20,
        publishResult = 21,
        createGuestResult = 22,
        temporaryProductPackages = 23,
        getSuggestedRoomResult = 24,
        joinRoom = 25,
        timedGiftTimer = 26,
        getPushActionsResult = 27,
        applinkDataResult = 28
    }
}
