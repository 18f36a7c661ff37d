namespace com.selmeren.client.data
{
    /// <summary>
    /// An error to be shown to the player.
    /// </summary>
    public class ErrorMessage
    {
    }
}
