/*
 * facebook is the only member besides the NULL default.
 */
using UnityEngine;

namespace com.selmeren.client.nio.elritec {
    public enum ActionSSOProvider {
        NULL = 0, // default value
        facebook = 1
    }
}
