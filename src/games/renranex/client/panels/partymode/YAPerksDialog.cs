namespace games.renranex.client.panels.partymode
{
    /// <summary>
    /// Perks of the party table as bits of the perk mask, in the order of the normal table's
    /// perks: reroll, changer and hint.
    /// </summary>
    public class YAPerksDialog
    {
        [System.Flags]
        public enum Perks
        {
            rerrol = 1 << 0,
            changer = 1 << 1,
            hint = 1 << 2
        }
    }
}
