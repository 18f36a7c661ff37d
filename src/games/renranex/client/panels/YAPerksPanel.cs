namespace games.renranex.client.panels
{
    /// <summary>
    /// The three perks of a normal table, by their bit in a player's perk mask: score helper,
    /// bonus helper and dice helper, in the order the perks dialog lists them.
    /// </summary>
    public class YAPerksPanel
    {
        public const int PERK_1 = 0;
        public const int PERK_2 = 1;
        public const int PERK_3 = 2;
    }
}
