/*
 * Base for landing screens that list rooms and let the player join one. Subclasses fill roomlist
 * and build the view; JoinRoom hides the screen and switches rooms, and FilterRooms picks the
 * rooms shown for a set of languages.
 */
using System.Collections.Generic;
using com.selmeren.client.data.room;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client
{
    public abstract class AbstractLandingScreen
    {
        protected List<Room> roomlist;

        public abstract void Show();

        public abstract void Hide();

        public abstract bool IsVisible();

        public abstract void UpdateRoomlist();

        public abstract IView GetView();

        public abstract int GetFriendsOnline();
        public abstract void EnableFbGifts(bool value);

        protected AbstractLandingScreen()
        {
            roomlist = new List<Room>();
        }

        public virtual void JoinRoom(Room room)
        {
            // Joining is ignored during a reconnect, and the screen stays visible.
            if (Env.IsReconnecting())
            {
                return;
            }

            Hide();
            // The switch is skipped when the room is already current, but the screen is still
            // hidden.
            if (!Env.GetRoomList().isCurrentRoom(room))
            {
                Env.GetClient().listener.SwitchRoom(room, false, true);
            }
        }

        protected List<Room> FilterRooms(string language)
        {
            Dictionary<string, bool> filter = new Dictionary<string, bool>();
            filter.Add(language, true);
            return FilterRooms(filter);
        }

        protected List<Room> FilterRooms(Dictionary<string, bool> language)
        {
            List<Room> rooms = new List<Room>();
            foreach (Room room in roomlist)
            {
                // Rooms whose version does not match are never shown, whatever their language.
                if (!room.matchVersion())
                {
                    continue;
                }

                bool vis = false;
                if (room.visibleLanguages != null)
                {
                    string[] visLanguages = room.visibleLanguages.Split(',');
                    // Splitting an empty string yields one empty element, so this check skips
                    // rooms with no extra languages.
                    if (visLanguages[0] != string.Empty)
                    {
                        for (int i = 0; i < visLanguages.Length; i++)
                        {
                            vis |= language.Get(visLanguages[i]);   
                        }   
                    }
                }

                // A room is kept if its own language or any extra one maps to true; for example,
                // visibleLanguages "en,de" with filter {de: true} keeps an en room.
                if (language.Get(room.lang) || vis)
                    rooms.Add(room);
            }

            return rooms;
        }

    }
}
