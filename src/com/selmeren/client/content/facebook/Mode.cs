/*
 * Declares three string constants and a JavaEnum subclass whose instances carry a name and
 * ordinal.
 */
using com.selmeren.util.support;



namespace com.selmeren.client.content.facebook {
    public class Mode : JavaEnum {
        public const string SEND_GIFTS = "SEND_GIFTS";
        public const string ASK_FRIENDS = "ASK_FRIENDS";
        public const string INVITE_FRIENDS = "INVITE_FRIENDS";

        /// <summary>
        /// Ordinal defaults to 0 when omitted.
        /// </summary>
        public Mode(string name, int ordinal = 0): base (name, ordinal) {
        }

    }
}
