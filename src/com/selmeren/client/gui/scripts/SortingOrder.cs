namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Sorting orders of the canvases that the client makes itself. Notifications are drawn above
    /// the glass pane of the dialogs (3000).
    /// </summary>
    public enum SortingOrder
    {
        NOTIFY_DESKTOP = 3100,
        NOTIFY_TABLET = 3200,
        NOTIFY_PORTRAIT = 3300
    }
}
