/*
 * Passes each incoming network message on to the shared base state handling, adding no
 * game-specific cases here.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.state;
using com.selmeren.nio;

namespace games.renranex.client {
    public sealed class YAStateCommon : BasicStateCommon {
        public YAStateCommon() {
        }

        public override void processMessage(Msg m) {
            short id = m.getId();
            base.processMessage(m);
        }
    }
}
