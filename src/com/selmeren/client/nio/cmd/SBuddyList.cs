/*
 * Bundles three buddy-list sections, for added, updated and ignored entries, into one message.
 * readImpl reads each section as a count followed by that many records. addBuddy, updateBuddy and
 * ignore append entries, and the nested Add, Update and Ignore records each turn back into a
 * single-entry message through toMsg. The lists start empty, but readImpl may replace any of them
 * with null.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd
{

    public class SBuddyList : Msg
    {

        /// <summary>
        /// Each attribute records the element type of the list below it.
        /// </summary>
        [CollectionType(Type = typeof(Add))]
        public List<Add> addList;
        [CollectionType(Type = typeof(Update))]
        public List<Update> updateList;
        [CollectionType(Type = typeof(Ignore))]
        public List<Ignore> ignoreList;

        /// <summary>
        /// Starts with three empty lists so the append methods work on a fresh message.
        /// </summary>
        public SBuddyList() : base(114)
        {
            addList = new List<Add>();
            updateList = new List<Update>();
            ignoreList = new List<Ignore>();
        }

        protected internal override void toStringImpl(StringBuilder @out)
        {
            // Each list is logged by size only, for example
            // ,addList={size:2},updateList={size:0},ignoreList=null.
            @out.Append(",addList=");
            if (addList == null)
            {
                @out.Append("null");
            }
            else
            {
                @out.Append('{');
                @out.Append("size:");
                @out.Append(addList.Count);
                @out.Append('}');
            }
            @out.Append(",updateList=");
            if (updateList == null)
            {
                @out.Append("null");
            }
            else
            {
                @out.Append('{');
                @out.Append("size:");
                @out.Append(updateList.Count);
                @out.Append('}');
            }
            @out.Append(",ignoreList=");
            if (ignoreList == null)
            {
                @out.Append("null");
            }
            else
            {
                @out.Append('{');
                @out.Append("size:");
                @out.Append(ignoreList.Count);
                @out.Append('}');
            }
        }

        protected internal override void readImpl(BinaryReader @in)
        {
            // A negative count marks the section as null rather than empty, and zero yields an
            // empty list. readImpl replaces the list objects instead of clearing them.
            int addListSize = @in.ReadInt32();
            if (addListSize < 0)
            {
                addList = null;
            }
            else
            {
                addList = new List<Add>();
                for (int i = 0; i < addListSize; i++)
                {
                    Add v = new Add();
                    v.uid = @in.ReadInt32();
                    v.name = readString(@in);
                    v.attributes = @in.ReadInt32();
                    addList.Add(v);
                }
            }
            // The update section follows the add section directly, so any mismatch in field order
            // or width shifts every later read.
            int updateListSize = @in.ReadInt32();
            if (updateListSize < 0)
            {
                updateList = null;
            }
            else
            {
                updateList = new List<Update>();
                for (int i = 0; i < updateListSize; i++)
                {
                    Update v = new Update();
                    v.name = readString(@in);
                    v.altName = readString(@in);
                    v.buddyId = @in.ReadInt32();
                    v.online = readBoolean(@in);
                    v.vip = readBoolean(@in);
                    v.employee = readBoolean(@in);
                    v.specIcon = readString(@in);
                    v.serverID = @in.ReadInt32();
                    v.port = @in.ReadInt32();
                    v.room = readString(@in);
                    v.admin = readBoolean(@in);
                    v.status = @in.ReadInt32();
                    v.statusMsg = readString(@in);
                    v.showcase = readString(@in);
                    v.inetAddress = readString(@in);
                    v.onlineSince = @in.ReadInt64();
                    v.rating = @in.ReadInt64();
                    // Experience is 32 bits on the wire at version 0 or below and 64 bits above
                    // that; for example, version 1 reads eight bytes here. This threshold differs
                    // from SAddPlayer, which keeps 32 bits through version 1.
                    v.experience = version <= 0 ? @in.ReadInt32() : @in.ReadInt64();
                    updateList.Add(v);
                }
            }
            // The ignore section uses the same three-field layout as the add section.
            int ignoreListSize = @in.ReadInt32();
            if (ignoreListSize < 0)
            {
                ignoreList = null;
            }
            else
            {
                ignoreList = new List<Ignore>();
                for (int i = 0; i < ignoreListSize; i++)
                {
                    Ignore v = new Ignore();
                    v.uid = @in.ReadInt32();
                    v.name = readString(@in);
                    v.attributes = @in.ReadInt32();
                    ignoreList.Add(v);
                }
            }
        }

        /// <summary>
        /// Appends to addList, which must not be null; it is null only after readImpl saw a
        /// negative count.
        /// </summary>
        public void addBuddy(string name, int uid, int attributes)
        {
            addList.Add(new Add(uid, name, attributes));
        }

        /// <summary>
        /// Appends a copy of m's fields to updateList, under the same non-null requirement.
        /// </summary>
        public void updateBuddy(SUpdateBuddy m)
        {
            updateList.Add(new Update(m));
        }

        /// <summary>
        /// Appends to ignoreList, under the same non-null requirement.
        /// </summary>
        public void ignore(int uid, string name, int attributes)
        {
            ignoreList.Add(new Ignore(uid, name, attributes));
        }

        /// <summary>
        /// One added buddy; toMsg turns it into an SAddBuddy, reordering to that constructor's
        /// name-first parameters.
        /// </summary>
        [com.selmeren.nio.Serializable]
        public class Add
        {

            public int uid;
            public string name;
            public int attributes;

            /// <summary>
            /// Leaves fields at their defaults for readImpl to fill.
            /// </summary>
            public Add()
            {
            }

            public Add(int uid, string name, int attributes)
            {
                this.uid = uid;
                this.name = name;
                this.attributes = attributes;
            }

            public SAddBuddy toMsg()
            {
                return new SAddBuddy(name, uid, attributes);
            }

        }

        /// <summary>
        /// A flat copy of an SUpdateBuddy's fields. The copying constructor and toMsg must list the
        /// same fields, or a round trip silently drops data.
        /// </summary>
        [com.selmeren.nio.Serializable]
        public class Update
        {

            public string name;
            public string altName;
            public int buddyId;
            public bool online;
            public bool vip;
            public bool employee;
            public string specIcon;
            public int serverID;
            public int port;
            public string room;
            public bool admin;
            public int status;
            public string statusMsg;
            public string showcase;
            public string inetAddress;
            public long onlineSince;
            public long rating;
            public long experience;

            public Update()
            {
            }

            /// <summary>
            /// Copies each field from m one by one, so m must not be null.
            /// </summary>
            public Update(SUpdateBuddy m)
            {
                name = m.name;
                altName = m.altName;
                buddyId = m.buddyId;
                online = m.online;
                vip = m.vip;
                employee = m.employee;
                specIcon = m.specIcon;
                serverID = m.serverID;
                port = m.port;
                room = m.room;
                admin = m.admin;
                status = m.status;
                statusMsg = m.statusMsg;
                showcase = m.showcase;
                inetAddress = m.inetAddress;
                onlineSince = m.onlineSince;
                rating = m.rating;
                experience = m.experience;
            }

            /// <summary>
            /// Builds a new SUpdateBuddy and copies every stored field into it, the reverse of the
            /// constructor above.
            /// </summary>
            public SUpdateBuddy toMsg()
            {
                SUpdateBuddy @update = new SUpdateBuddy();
                update.name = name;
                update.altName = altName;
                update.buddyId = buddyId;
                update.online = online;
                update.vip = vip;
                update.employee = employee;
                update.specIcon = specIcon;
                update.serverID = serverID;
                update.port = port;
                update.room = room;
                update.admin = admin;
                update.status = status;
                update.statusMsg = statusMsg;
                update.showcase = showcase;
                update.inetAddress = inetAddress;
                update.onlineSince = onlineSince;
                update.rating = rating;
                update.experience = experience;
                return @update;
            }

            }

        /// <summary>
        /// One ignored user, with the same fields as Add.
        /// </summary>
        [com.selmeren.nio.Serializable]
        public class Ignore
        {

            public int uid;
            public string name;
            public int attributes;

            public Ignore()
            {
            }

            public Ignore(int uid, string name, int attributes)
            {
                this.uid = uid;
                this.name = name;
                this.attributes = attributes;
            }

            public SIgnore toMsg()
            {
                    // The last three SIgnore arguments are the fixed values 0, -1 and 0.
                    return new SIgnore(uid, name, attributes, 0, -1, 0);
                }

            }

        }

}
