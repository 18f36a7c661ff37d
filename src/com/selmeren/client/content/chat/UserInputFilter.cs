namespace com.selmeren.client.content.chat
{
    /// <summary>
    /// Decides whether a line the user typed may be sent to the chat of the given type.
    /// </summary>
    public interface UserInputFilter
    {
        bool accept(ChatType type, string str);
    }
}
