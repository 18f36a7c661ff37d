/*
 * Unity entry behaviour for the bingo client: it builds a BTClient bound to itself and sets the
 * platform's layout flags so only the portrait phone layout is used.
 */
using com.selmeren.client;

namespace com.selmeren.bingotournament.client
{

    public class BTBehaviour : ClientBehaviour
    {
        public BTBehaviour() : base()
        {
        }

        /// <summary>
        /// The static constructor sets the flags before any instance exists, and OnValidate sets
        /// them again in the editor when inspector values change.
        /// </summary>
        static BTBehaviour()
        {
            InitLayoutSupport();
        }

        protected override Client CreateClient()
        {
            return new BTClient(this);
        }

        static private void InitLayoutSupport()
        {
            IsPhoneUISupported = false;
            IsTabletUISupported = false;
            IsPhoneUIPortrait = true;
        }

        void OnValidate()
        {
            InitLayoutSupport();
        }

    }

}
