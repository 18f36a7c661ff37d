/*
 * An empty sealed class whose only member is an empty constructor.
 */
namespace com.selmeren.client.content.screens.achievs {
    public sealed class UserAchievsScreen {
        public UserAchievsScreen() {
        }
    }
}
