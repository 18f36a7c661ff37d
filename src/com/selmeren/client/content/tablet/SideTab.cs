namespace com.selmeren.client.content.tablet
{
    /// <summary>
    /// The tabs of the tablet's side panel, in the order of SidePanel.GetTabNames.
    /// </summary>
    public enum SideTab
    {
        CHAT = 0,
        PLAYERLIST = 1,
        FRIENDLIST = 2
    }
}
