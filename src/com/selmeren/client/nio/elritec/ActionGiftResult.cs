/*
 * Outcome codes of a gift action, numbered 1 to 5 above NULL.
 */
using UnityEngine;

namespace com.selmeren.client.nio.elritec {
    public enum ActionGiftResult {
        NULL = 0, // default value
        given = 1, refusedEmail = 2, refusedIp = 3, refusedBanned = 4, failed = 5
    }
}
