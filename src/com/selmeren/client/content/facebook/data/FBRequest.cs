/*
 * Parses the data string of a Facebook gift request into typed gift fields, and keeps a per-friend
 * history of send times that is pushed into FBFriend objects. The request constructor accepts two
 * layouts, named key=value pairs or six positional values, and generates a tracking tag when the
 * positional form carries none. FBRequestHistory is filled from a server gift-request message or
 * by single puts; update then copies a stored time into a friend, which re-evaluates that friend's
 * selection.
 */
using System.Collections.Generic;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using System;

namespace com.selmeren.client.content.facebook.data
{
    public class FBRequest
    {
        private readonly string _id;
        private readonly string _message;
        private readonly FBFriend _from;
        private readonly string _data;

        private readonly int _gameId;
        private readonly int _userId;
        private readonly string _userName;
        private readonly int _itemType;
        private readonly bool _inReturn;
        private readonly int _amount;
        private readonly long _createdTime;
        private readonly string _uniqueTrackingTag;

        public FBRequest(string id, string message, FBFriend from, string data, long createdTime)
        {
            _id = id;
            _message = message;
            _from = from;
            _data = data;
            _createdTime = createdTime;
            // A data string containing "game=" is read as comma-separated key=value pairs in any
            // order, e.g. "game=3,amount=5" sets gameId 3 and amount 5 and leaves every other
            // field at zero or null, including the tracking tag.
            if (data.IndexOf("game=") >= 0)
            {
                var keyValue = data.Split(',');

                foreach (var kvStr in keyValue)
                {
                    // Each pair must contain '=' or kv[1] throws, and a non-numeric value for a
                    // numeric key makes int.Parse throw, so one bad pair fails the whole
                    // constructor.
                    var kv = kvStr.Split('=');
                    var key = kv[0];
                    var value = kv[1];
                    switch (key)
                    {
                        case "game":
                            _gameId = int.Parse(value);
                            break;
                        case "userId":
                            _userId = int.Parse(value);
                            break;
                        case "name":
                            _userName = value;
                            break;
                        case "itemType":
                            _itemType = int.Parse(value);
                            break;
                        case "giftType":
                            // Only giftType 1 marks a gift sent in return; any other number gives
                            // false.
                            _inReturn = int.Parse(value) == 1;
                            break;
                        case "amount":
                            _amount = int.Parse(value);
                            break;
                        case "utracker":
                            _uniqueTrackingTag = value;
                            break;
                        default:
                            Logger.debug("[Facebook] unknow data type: " + key + ", " + value);
                            break;
                    }
                }
            }
            else
            {
                // The positional form needs at least six fields in the fixed order game, user id,
                // name, item type, gift type, amount; e.g. "3,42,abc,1,0,5" gives inReturn false
                // and amount 5, and fewer fields throw.
                var keyValue = data.Split(',');

                _gameId = int.Parse(keyValue[0]);
                _userId = int.Parse(keyValue[1]);
                _userName = keyValue[2];
                _itemType = int.Parse(keyValue[3]);
                _inReturn = int.Parse(keyValue[4]) == 1;
                _amount = int.Parse(keyValue[5]);

                // This layout has no tracking field, so each request built from it gets a freshly
                // generated tag.
                _uniqueTrackingTag = Tracker.genUniqueTrackingTag();
            }
        }

        public string id
        {
            get { return _id; }
        }

        public FBFriend from
        {
            get { return _from; }
        }

        public string data
        {
            get { return _data; }
        }

        public bool inReturn
        {
            get { return _inReturn; }
        }

        public string message
        {
            get { return _message; }
        }

        public int gameId
        {
            get { return _gameId; }
        }

        public int userId
        {
            get { return _userId; }
        }

        public string userName
        {
            get { return _userName; }
        }

        public int itemType
        {
            get { return _itemType; }
        }

        public int amount
        {
            get { return _amount; }
        }

        public long createdTime
        {
            get { return _createdTime; }
        }

        public string uniqueTrackingTag
        {
            get { return _uniqueTrackingTag; }
        }
    }

    public class FBRequestHistory
    {
        private Dictionary<string, long> data;

        public FBRequestHistory()
        {
            data = new Dictionary<string, long>();
        }

        /// <summary>
        /// Replaces the whole map and pairs m.to[i] with m.date[i] by index, so m.date must be at
        /// least as long as m.to.
        /// </summary>
        public void init(SFBGiftRequest m)
        {
            data = new Dictionary<string, long>();
            for (int i = 0; i < m.to.Count; i++)
            {
                var id = m.to[i];
                var time = m.date[i];
                data.Put(id, time);
            }
        }

        public void put(String id, long time)
        {
            data.Put(id,time);
        }

        public void update(FBFriend f)
        {
            // Friends absent from the history keep their current sendTime; when it is set, the
            // friend re-runs canSendRequest to update its selection.
            if (data.ContainsKey(f.id))
            {
                f.sendTime = data[f.id];
            }
        }
    }
}
