/*
 * Lets a caller pass a new player count as an int.
 */
namespace games.renranex.client.hybrid {
					public interface IChangePlayerCount {
        void setPlayerCount(int playerCount);
    }
}
