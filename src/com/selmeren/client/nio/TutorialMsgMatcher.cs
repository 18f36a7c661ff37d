/*
 * Declares a predicate that tells whether a given Msg matches.
 */
using com.selmeren.nio;
using UnityEngine;

namespace com.selmeren.client.nio {
    public interface TutorialMsgMatcher {
        bool match(Msg m);
    }
}
