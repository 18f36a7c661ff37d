/*
 * Keeps the client's table of rooms keyed by port and keeps it in step with server messages.
 * SetData merges an SUpdateRoomList: a full update first empties the table, then each field map
 * that is present writes its values into the room for each listed port, creating rooms on demand
 * through addRoom, and listed deletions are removed last before RoomlistUpdated fires. Update
 * applies a round start time and settings to an existing room only when the time moves forward.
 * The query methods filter the same table by theme and language to list rooms, sum players and
 * count buddies in eligible rooms.
 */
using System.Collections.Generic;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.client.data.player;

namespace com.selmeren.client.data.room {
public class RoomList {
    
    /// <summary>
    /// Ports arrive from messages as short keys and widen to int on their way into addRoom, so both
    /// address the same entry.
    /// </summary>
    private readonly Dictionary<int, Room> data;
    
    public delegate void RoomlistUpdatededHandler();
    
    /// <summary>
    /// Raised once at the end of every SetData call, whether or not any field changed; Update does
    /// not raise it.
    /// </summary>
    public event RoomList.RoomlistUpdatededHandler RoomlistUpdated;
    
    public RoomList() {
        this.data = new Dictionary<int, Room>();
    }
    
    /// <summary>
    /// Each map in the message is optional, and a null map leaves that field untouched on every
    /// room, so a partial update overwrites only what was sent. Example: full false with only
    /// players {5000: 12} creates or updates room 5000, sets its players to 12 and leaves all other
    /// rooms and fields as they were.
    /// </summary>
    public void SetData(com.selmeren.client.nio.cmd.SUpdateRoomList m) {
        // Emptying first means rooms absent from a full update disappear.
        if (m.full) {
            this.data.Clear();
        }
        if (!ReferenceEquals(m.address, null)) {
            foreach (short port in m.address.Keys) {
                addRoom(port).address = CollectionsExtensions.Get(m.address, port);
            }
        }
        if (!ReferenceEquals(m.serverVersion, null)) {
            foreach (short port in m.serverVersion.Keys) {
                addRoom(port).version = CollectionsExtensions.Get(m.serverVersion, port);
            }
        }
        if (!ReferenceEquals(m.name, null)) {
            foreach (short port in m.name.Keys) {
                addRoom(port).name = CollectionsExtensions.Get(m.name, port);
            }
        }
        if (!ReferenceEquals(m.shortName, null)) {
            foreach (short port in m.shortName.Keys) {
                addRoom(port).shortName = CollectionsExtensions.Get(m.shortName, port);
            }
        }
        if (!ReferenceEquals(m.lang, null)) {
            foreach (short port in m.lang.Keys) {
                addRoom(port).lang = CollectionsExtensions.Get(m.lang, port);
            }
        }
        if (!ReferenceEquals(m.visibleLanguages, null)) {
            foreach (short port in m.visibleLanguages.Keys) {
                addRoom(port).visibleLanguages = CollectionsExtensions.Get(m.visibleLanguages, port);
            }
        }
        if (!ReferenceEquals(m.themeId, null)) {
            foreach (short port in m.themeId.Keys) {
                addRoom(port).themeId = CollectionsExtensions.Get(m.themeId, port);
            }
        }
        if (!ReferenceEquals(m.joinPrice, null)) {
            foreach (short port in m.joinPrice.Keys) {
                addRoom(port).joinPrice = CollectionsExtensions.Get(m.joinPrice, port);
            }
        }
        if (!ReferenceEquals(m.type, null)) {
            foreach (short port in m.type.Keys) {
                addRoom(port).type = CollectionsExtensions.Get(m.type, port);
            }
        }
        if (!ReferenceEquals(m.jackpot, null)) {
            foreach (short port in m.jackpot.Keys) {
                addRoom(port).jackpot = CollectionsExtensions.Get(m.jackpot, port);
            }
        }
        if (!ReferenceEquals(m.jackpotLimit, null)) {
            foreach (short port in m.jackpotLimit.Keys) {
                addRoom(port).jackpotLimit = CollectionsExtensions.Get(m.jackpotLimit, port);
            }
        }
        if (!ReferenceEquals(m.players, null)) {
            foreach (short port in m.players.Keys) {
                addRoom(port).players = CollectionsExtensions.Get(m.players, port);
            }
        }
        if (!ReferenceEquals(m.maxPlayers, null)) {
            foreach (short port in m.maxPlayers.Keys) {
                addRoom(port).maxPlayers = CollectionsExtensions.Get(m.maxPlayers, port);
            }
        }
        if (!ReferenceEquals(m.minBalance, null)) {
            foreach (short port in m.minBalance.Keys) {
                addRoom(port).minBalance = CollectionsExtensions.Get(m.minBalance, port);
            }
        }
        if (!ReferenceEquals(m.maxBalance, null)) {
            foreach (short port in m.maxBalance.Keys) {
                addRoom(port).maxBalance = CollectionsExtensions.Get(m.maxBalance, port);
            }
        }
        if (!ReferenceEquals(m.minLevel, null)) {
            foreach (short port in m.minLevel.Keys) {
                addRoom(port).minLevel = CollectionsExtensions.Get(m.minLevel, port);
            }
        }
        if (!ReferenceEquals(m.maxLevel, null)) {
            foreach (short port in m.maxLevel.Keys) {
                addRoom(port).maxLevel = CollectionsExtensions.Get(m.maxLevel, port);
            }
        }
        if (!ReferenceEquals(m.visible, null)) {
            foreach (short port in m.visible.Keys) {
                addRoom(port).visible = CollectionsExtensions.Get(m.visible, port);
            }
        }
        if (!ReferenceEquals(m.maintenance, null)) {
            foreach (short port in m.maintenance.Keys) {
                addRoom(port).maintenance = CollectionsExtensions.Get(m.maintenance, port);
            }
        }
        if (!ReferenceEquals(m.startTime, null)) {
            foreach (short port in m.startTime.Keys) {
                addRoom(port).startTime = CollectionsExtensions.Get(m.startTime, port);
            }
        }
        if (!ReferenceEquals(m.settings, null)) {
            foreach (short port in m.settings.Keys) {
                addRoom(port).settings = CollectionsExtensions.Get(m.settings, port);
            }
        }
        // Deletions run after all field maps, so a port that is both updated and listed here ends
        // up removed.
        if (!ReferenceEquals(m.deleted, null)) {
            foreach (short port in m.deleted) {
                this.data.Remove(port);
            }
        }
		
		// The null check avoids a NullReferenceException when nobody has subscribed.
		if (!ReferenceEquals(RoomlistUpdated, null)) RoomlistUpdated();
    }
    
    /// <summary>
    /// Goes through addRoom rather than getRoom, so the current port always gets an entry: if the
    /// table lacks it, an empty Room is created and stored.
    /// </summary>
    public Room getCurrentRoom() {
        return addRoom(Env.GetInt(DefaultKeySet.GAME_PORT));
    }
    
    /// <summary>
    /// Matches on address and port together; each getCurrentRoom call may insert the current room
    /// into the table as a side effect.
    /// </summary>
    public bool isCurrentRoom(Room otherRoom) {
        return (((getCurrentRoom().address == otherRoom.address) 
                        && (getCurrentRoom().port == otherRoom.port)));
    }
    
    /// <summary>
    /// Get-or-create: returns the stored room for the port, or builds new Room(port), stores it and
    /// returns it.
    /// </summary>
    public Room addRoom(int port) {
        Room room = CollectionsExtensions.Get(this.data, port);
        if (ReferenceEquals(room, null)) {
            room = new Room(port);
            CollectionsExtensions.Put(this.data, port, room);
        }
        return room;
    }
    
    /// <summary>
    /// Unlike addRoom, inserts nothing for an unknown port.
    /// </summary>
    public Room getRoom(int port) {
        return CollectionsExtensions.Get(this.data, port);
    }
    
    /// <summary>
    /// A negative themeId or a null lang turns that filter off. When the client's game_id is 24,
    /// only rooms with a negative themeId pass, so getRooms(3, "en") then returns no rooms, while
    /// under another game_id it returns rooms with themeId 3 and lang "en".
    /// </summary>
    public List<Room> getRooms(int themeId = -1, string lang = null) {
        List<Room> result = new List<Room>();
        foreach (Room r in this.data.Values) {
            if ((((themeId < 0) || (r.themeId == themeId)) && 
					((lang == null) || (r.lang == lang))) && 
					(((Env.GetClient().game_id != 24) || (r.themeId < 0)))) {
                result.Add(r);
            }
        }
        return result;
    }
    
    /// <summary>
    /// Sums players over rooms that pass the theme and language filters and also have a negative
    /// themeId; unlike getRooms, that last condition holds for every game_id.
    /// </summary>
    public int getNumOfPlayers(int themeId = -1, string lang = null) {
        int players = 0;
        foreach (Room r in this.data.Values) {
            if ((((themeId < 0) || (r.themeId == themeId)) && 
					((lang == null) || (r.lang == lang))) && 
					((r.themeId < 0))) {
                players += r.players;
            }
        }
        return players;
    }
    
    /// <summary>
    /// First collects the eligible rooms by port using the same filters as getNumOfPlayers, then
    /// counts buddies whose low 16 attribute bits equal 1, whose server id equals the client's
    /// game_id and whose port is one of those rooms. Example: attributes 0x00020001 mask to 1 and
    /// pass; 0x00000002 masks to 2 and fail.
    /// </summary>
    public int getNumOfBuddies(int themeId = -1, string lang = null) {
        IDictionary<int, Room> availableRooms = new Dictionary<int, Room>();
        foreach (Room r in this.data.Values) {
            if (((themeId < 0) || (r.themeId == themeId)) 
						&& (((lang == null) || (r.lang == lang)) 
						&& (((r.themeId < 0))))) {
                availableRooms[r.port] = r;
            }
        }
        int buddies = 0;
        LinkedList<BasicPlayer > bl =  Env.GetBuddiesList().getItems();
        foreach(BasicPlayer b in  bl) {
            if ((((b.getBuddyAttributes() & 0x0000FFFF) == 1) 
                        && ((b.getServerId() == Env.GetClient().game_id) 
                        && availableRooms.ContainsKey(b.getPort()) && (availableRooms[b.getPort()] != null)))) {
                buddies++;
            }
        }
        Logger.debug("NumOfBuddies: " + themeId + " - " + buddies);
        return buddies;
    }
    
    /// <summary>
    /// Applies a round time only to a room already in the table; unknown ports are ignored rather
    /// than created.
    /// </summary>
    public void Update( SBingoRoomRoundTime m) {
        Room r = getRoom(m.port);
        if (ReferenceEquals(r, null)) {
            return;
        }
        // Only a strictly later start time is accepted: with 100 stored, an incoming 100 or 90 is
        // dropped, while 101 replaces startTime and settings together.
        if (r.startTime >= m.startTime) {
            return;
        }
        r.startTime = m.startTime;
        r.settings = m.settings;
    }
}
}
