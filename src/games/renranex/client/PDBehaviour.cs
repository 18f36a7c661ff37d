/*
 * Unity behaviour for the dice game: it hands the base a PDClient built on itself, and sets the
 * base's layout flags once for the type.
 */
using com.selmeren.client;

namespace games.renranex.client
{

    public class PDBehaviour : ClientBehaviour
    {
        public PDBehaviour() : base()
        {
        }

        /// <summary>
        /// A static constructor runs before the first instance exists, so these flags are set
        /// before any PDBehaviour creates its client.
        /// </summary>
        static PDBehaviour()
        {
            InitLayoutSupport();
        }

        protected override Client CreateClient()
        {
            return new PDClient(this);
        }

        static private void InitLayoutSupport()
        {
            IsPhoneUISupported = false;
            IsTabletUISupported = false;
            IsPhoneUIPortrait = true;
        }

    }

}
