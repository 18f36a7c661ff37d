using UnityEngine;

namespace com.selmeren.client.gui.ugui
{
    /// <summary>
    /// The fonts that code gives to labels it makes itself, loaded once from Resources.
    /// </summary>
    public sealed class FontManager
    {
        private static FontManager instance;

        public static FontManager Instance
        {
            get { return instance ?? (instance = new FontManager()); }
        }

        public Font MyriadProRegular { get; private set; }

        public Font MyriadProBold { get; private set; }

        public Font VAGRoundedBT { get; private set; }

        private FontManager()
        {
            MyriadProRegular = Resources.Load<Font>("Fonts/MyriadPro-Regular");
            MyriadProBold = Resources.Load<Font>("Fonts/MyriadPro-Bold");
            VAGRoundedBT = Resources.Load<Font>("Fonts/VAGRoundedBT");
        }
    }
}
