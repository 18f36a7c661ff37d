/*
 * Explicit values keep the NULL default apart from none.
 */
using UnityEngine;

namespace com.selmeren.client.nio.cmd.support {
    public enum SGiftBonusReason {
        NULL = 0, // default value
        none = 1, vip = 2, supervip = 3
    }
}
