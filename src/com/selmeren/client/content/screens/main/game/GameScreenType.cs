/*
 * Named screen types for screens within a game. For example, CreateGameScreen opens
 * WAITING_FOR_PLAYERS after a successful create. Because they subclass MainScreenType, they can be
 * passed wherever a MainScreenType or ScreenType2 is expected.
 */
namespace com.selmeren.client.content.screens.main.game {
    public sealed class GameScreenType : MainScreenType {
        public static readonly GameScreenType CREATE_GAME = new GameScreenType("CREATE_GAME");
        public static readonly GameScreenType WAITING_FOR_PLAYERS = new GameScreenType("WAITING_FOR_PLAYERS");
        public static readonly GameScreenType GAME = new GameScreenType("GAME");
        public static readonly GameScreenType GAME_RESULTS = new GameScreenType("GAME_RESULTS");
        public static readonly GameScreenType PLAYER_SETTINGS = new GameScreenType("PLAYER_SETTINGS");

        public GameScreenType(string name) : base(name) {
        }
    }
}
