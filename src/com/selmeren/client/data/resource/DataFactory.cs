namespace com.selmeren.client.data.resource
{
    /// <summary>
    /// Makes the client's data objects from loaded resources.
    /// </summary>
    public static class DataFactory
    {
    }
}
