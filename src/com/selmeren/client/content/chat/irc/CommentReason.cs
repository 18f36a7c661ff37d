namespace com.selmeren.client.content.chat.irc
{
    /// <summary>
    /// Reasons sent with a comment on a player (CIgnore's attributes); the negative value takes
    /// the comment back.
    /// </summary>
    public enum CommentReason
    {
        IGNORED = 27
    }
}
