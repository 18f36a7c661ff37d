/*
 * A sealed subclass of AbstractChat that adds only an empty constructor.
 */
using com.selmeren.client.gui;
using com.selmeren.util;


namespace com.selmeren.client.content.screens.adminchat {
    public sealed class AdminChat : com.selmeren.client.content.chat.AbstractChat {
        public AdminChat() {
        }
    }
}
