namespace com.selmeren.client.data
{
    /// <summary>
    /// An event that the web page hosting the client hands to it.
    /// </summary>
    public interface IWebEvent
    {
    }
}
