namespace com.selmeren.client.content.screens.main.lobby {
    /// <summary>
    /// Screens of the lobby. Like GameScreenType these subclass MainScreenType, so they work in a
    /// ScreenPanel, and they are compared by reference.
    /// </summary>
    public sealed class LobbyScreenType : MainScreenType {
        public static readonly LobbyScreenType HOME = new LobbyScreenType("HOME");
        public static readonly LobbyScreenType ROOM = new LobbyScreenType("ROOM");

        public LobbyScreenType(string name) : base(name) {
        }
    }
}
