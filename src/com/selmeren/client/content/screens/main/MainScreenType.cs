/*
 * Named screen types for the main area. Screen in ScreenPanel checks for GAME to hide it by a Z
 * offset instead of deactivating it.
 */
namespace com.selmeren.client.content.screens.main {
    public class MainScreenType : ScreenType2 {
        public static readonly MainScreenType LOBBY = new MainScreenType("LOBBY");
        public static readonly MainScreenType GAME = new MainScreenType("GAME");

        public MainScreenType(string name) : base(name) {}
    }
}
