/*
 * Holds one Facebook friend for the gift screens and decides, from the last send time and the
 * pending-request flags, whether the friend is shown and whether a request can be sent; setting
 * the send time also refreshes the stored selection from that check.
 */
using com.selmeren.client.content.facebook.view;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.phone;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.facebook.data
{
    public class FBFriend
    {
        private readonly string _id;
        private readonly string _name;
        private readonly string avatarUrl;
        private readonly bool pendingRequestOut;
        private bool _pendingRequestInc;
        /// <summary>
        /// -1 means no send is recorded; any value of zero or below passes the period check in both
        /// methods below.
        /// </summary>
        private long _sendTime = -1;
        private bool _selected = true;

        public FBFriend(string id, string name, string avatarUrl, bool pendingRequest = false, bool pendingRequestInc = false)
        {
            _id = id;
            _name = name;
            this.avatarUrl = avatarUrl;
            pendingRequestOut = pendingRequest;
            _pendingRequestInc = pendingRequestInc;
        }

        public bool pendingRequestInc
        {
            set { _pendingRequestInc = value; }
        }

        public string id
        {
            get { return _id; }
        }

        public string name
        {
            get { return _name; }
        }

        public long sendTime
        {
            get { return _sendTime; }
            set
            {
                _sendTime = value;
                _selected = canSendRequest();
            }
        }

        public bool isVisible()
        {
            // Times are in whole hours since the epoch: with sendTime 1000 and a period of 24, the
            // friend shows again once the current hour passes 1024. An outgoing pending request
            // does not hide the friend, though it does block canSendRequest.
            return !_pendingRequestInc && (sendTime <= 0 || sendTime + Env.GetInt(DefaultKeySet.FACEBOOK_SEND_GIFT_PERIOD) < JavaSystem.currentTimeMillis()/3600000L);
        }

        public bool canSendRequest()
        {
            return !pendingRequestOut && !_pendingRequestInc && (sendTime <= 0 || sendTime + Env.GetInt(DefaultKeySet.FACEBOOK_SEND_GIFT_PERIOD) < JavaSystem.currentTimeMillis()/3600000L);
        }

        public void ApplyAvatar(AvatarImageSquare image)
        {
            FacebookAvatarManager.ApplyAvatar(image, avatarUrl);
        }
    }
}
