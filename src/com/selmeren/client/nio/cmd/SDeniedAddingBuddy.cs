/*
 * Inbound message for a refused buddy addition. It holds two integer counts and a user type
 * string, read from the stream in that order.
 */
using com.selmeren.client.nio.cmd;
using com.selmeren.nio;
using System.Text;
using System.IO;


namespace com.selmeren.client.nio.cmd
{
	public class SDeniedAddingBuddy : Msg
    {
		public int max;

		public int numOfBuddies;

		public string userType;

		/// <summary>
		/// -1 marks both counts as not yet read, and userType starts null.
		/// </summary>
		public SDeniedAddingBuddy() : this(-1, -1, null)
		{
		}

		public SDeniedAddingBuddy(int max, int numOfBuddies, string userType) : base(218)
		{
			this.max = max;
			this.numOfBuddies = numOfBuddies;
			this.userType = userType;
		}

		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",max=");
			@out.Append(max);
			@out.Append(",numOfBuddies=");
			@out.Append(numOfBuddies);
			@out.Append(",userType=").Append(userType);
		}

		protected internal override void readImpl(BinaryReader @in)
		{
			max = @in.ReadInt32();
			numOfBuddies = @in.ReadInt32();
			userType = readString(@in);
		}
	}
}
