/*
 * Provides a fixed set of named screen-type objects, compared by reference because Equals is not
 * overridden.
 */
using System;

namespace com.selmeren.client.content.screens
{
    public class ScreenType2
    {
        private readonly String name;
        /// <summary>
        /// The constructor is public, so an instance built elsewhere with the same name is a
        /// separate object and will not equal the matching static field.
        /// </summary>
        public ScreenType2(String name) {
            this.name = name;
        }
        public static readonly ScreenType2 MAIN = new ScreenType2("MAIN");
        public static readonly ScreenType2 ACHIEV = new ScreenType2("ACHIEV");
        public static readonly ScreenType2 STATISTICS = new ScreenType2("STATISTICS");
        public static readonly ScreenType2 MARKET = new ScreenType2("MARKET");
        public static readonly ScreenType2 BANK_OFFLINE = new ScreenType2("BANK_OFFLINE");
        public static readonly ScreenType2 SETTINGS = new ScreenType2("SETTINGS");
        public static readonly ScreenType2 ADMIN_CHAT = new ScreenType2("ADMIN_CHAT");

        /// <summary>
        /// Returns the name passed at construction, so MARKET prints as "MARKET".
        /// </summary>
        public override String ToString() {
            return name;
        }
    }
}
