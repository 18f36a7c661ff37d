namespace com.selmeren.client.content.screens.main.lobby.home.energy
{
	/// <summary>
	/// Base of the home screens of the games that are played with energy rather than coins; the
	/// games of this client have none, so the content pane's slot for it stays empty.
	/// </summary>
	public abstract class HomeScreenEnergy : HomeScreen
	{
	}
}
