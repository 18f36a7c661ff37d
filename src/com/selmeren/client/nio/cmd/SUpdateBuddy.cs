/*
 * Carries the full state of one buddy entry, from identity and online flags to location, status
 * text, rating and experience. The constructors fill defaults and set version 6. readImpl
 * overwrites every field from a binary stream in one fixed order and picks the width of experience
 * from version. toStringImpl prints every field as comma-led name=value pairs.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;
	
	public class SUpdateBuddy:Msg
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
		
		public int avatarVersion;
		
		/// <summary>
		/// Defaults are offline, not VIP and not admin, with status 0, an empty icon and room, -1
		/// for serverID, port and onlineSince, and "unknown" as the address; name, altName,
		/// buddyId, rating, experience and the other unset fields keep their type defaults.
		/// </summary>
		public SUpdateBuddy():this(false, false, string.Empty, - 1, string.Empty, false, 0, "unknown", - 1, - 1)
		{
		}
		
		public SUpdateBuddy(bool online, bool vip, string specIcon, int serverID, string room, bool admin, int status, string inetAddress, long onlineSince, int port):base(117)
		{
			// version decides how wide experience is in readImpl, and 6 falls in the 7-or-below
			// case there.
			version = 6;
			this.online = online;
			this.vip = vip;
			this.specIcon = specIcon;
			this.serverID = serverID;
			this.room = room;
			this.admin = admin;
			this.status = status;
			this.inetAddress = inetAddress;
			this.onlineSince = onlineSince;
			this.port = port;
		}

        /// <summary>
        /// Fields must be read in exactly this order and width; moving or resizing one shifts every
        /// later field out of place.
        /// </summary>
        protected internal override void readImpl(System.IO.BinaryReader @in)
        {
            buddyId = @in.ReadInt32();
            name = Msg.readString(@in);
            // A signed byte equal to 1 reads as true; any other value, such as 0, 2 or -1, reads
            // as false.
            online = (@in.ReadSByte() == 1);
            vip = (@in.ReadSByte() == 1);
            status = @in.ReadInt32();
            serverID = @in.ReadInt32();
            room = Msg.readString(@in);
            specIcon = Msg.readString(@in);
            inetAddress = Msg.readString(@in);
            onlineSince = @in.ReadInt64();
            rating = @in.ReadInt64();
            // At version 7 or below experience is 4 bytes read as an int and widened to long;
            // above 7 it is 8 bytes. With the version of 6 from the constructor, 4 bytes are
            // taken.
            experience = version <= 7 ? @in.ReadInt32() : @in.ReadInt64();
            altName = Msg.readString(@in);
            port = @in.ReadInt32();
            statusMsg = Msg.readString(@in);
            showcase = Msg.readString(@in);
            // employee and admin go through Msg.readBoolean rather than the byte-equals-1 test
            // used for online and vip.
            employee = Msg.readBoolean(@in);
            admin = Msg.readBoolean(@in);
            avatarVersion = @in.ReadInt32();
        }
		
		protected internal override void  toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",name=");
			@out.Append(name);
			@out.Append(",altName=");
			@out.Append(altName);
			@out.Append(",buddyId=");
			@out.Append(buddyId);
			@out.Append(",online=");
			@out.Append(online);
			@out.Append(",vip=");
			@out.Append(vip);
			@out.Append(",specIcon=");
			@out.Append(specIcon);
			@out.Append(",serverID=");
			@out.Append(serverID);
			@out.Append(",room=");
			@out.Append(room);
			@out.Append(",port=");
			@out.Append(port);
			@out.Append(",admin=");
			@out.Append(admin);
			@out.Append(",status=");
			@out.Append(status);
			@out.Append(",statusMsg=");
			@out.Append(statusMsg);
			@out.Append(",showcase=");
			@out.Append(showcase);
			@out.Append(",inetAddress=");
			@out.Append(inetAddress);
			@out.Append(",onlineSince=");
			@out.Append(onlineSince);
			@out.Append(",rating=");
			@out.Append(rating);
			@out.Append(",experience=");
			@out.Append(experience);
			@out.Append(",employee=");
			@out.Append(employee);
			@out.Append(",avatarVersion=");
			@out.Append(avatarVersion);
		}
	}
}
