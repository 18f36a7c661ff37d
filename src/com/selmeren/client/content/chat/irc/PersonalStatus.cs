namespace com.selmeren.client.content.chat.irc
{
    /// <summary>
    /// The player's status as others see it (C_PERSONAL_STATUS, PERSONAL_STATUS), in the order of
    /// the tray's LB_TRAY_PERSONAL_STATUS_* labels.
    /// </summary>
    public enum PersonalStatus
    {
        NORMAL = 0,
        AWAY = 1,
        BUSY = 2,
        INVISIBLE = 3
    }
}
