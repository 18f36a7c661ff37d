/*
 * Declares an empty type with no fields or behaviour beyond its constructor.
 */
namespace com.selmeren.bingotournament.client.content.screens.lobby
{
    internal sealed class BTWelcomeScreen
    {
        public BTWelcomeScreen()
        {
        }
    }
}
