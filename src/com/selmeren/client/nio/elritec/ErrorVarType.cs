/*
 * The @ escapes the keyword, so this member is named string.
 */
using UnityEngine;

namespace com.selmeren.client.nio.elritec {
    public enum ErrorVarType {
                  NULL = 0, // default value
                  @string = 1, lang = 2
    }
}
