using com.selmeren.nio;

namespace com.selmeren.client.tutorial
{
    /// <summary>
    /// <pre>
    ///  =Msg53=
    ///  sent by == CLIENT_TO_SERVER ==
    /// </pre>
    /// </summary>
    public sealed class UserConfirm : Msg, nio.TutorialMsgMatcher {
        /// <summary>
        /// Id 915 is the wire id passed to the Msg base; it has to match the id the server expects
        /// for this message.
        /// </summary>
        public UserConfirm() : base(915) {
        }
        /// <summary>
        /// <pre>
        /// User confirms the step has been performed
        /// </pre>
        /// </summary>
        public static readonly UserConfirm TUTORIAL_OK = new UserConfirm();
        //*** MATCHER ***
        public bool match(Msg m) {
            // Any UserConfirm instance matches, so TUTORIAL_OK and freshly built instances are
            // treated alike.
            return m is com.selmeren.client.tutorial.UserConfirm;
        }
        //*** MATCHER ***
    }
}
