using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {
using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// The newly unlocked achievements. This message is optional in the login
	/// response. If not present use the SAchievUnlockedAcc message. The number
	/// if entries in [aid | index] must be the same.
	/// </summary>
	public class SAchievUnlocked : Msg {

		/// <summary>
		/// the uid of the player
		/// </summary>
		public int uid;

		/// <summary>
		/// the achievement ids of the unlocked achievements
		/// </summary>
		public int[] aid;

		/// <summary>
		/// the index of the name to show for the achievement
		/// </summary>
		public int[] index;

		public SAchievUnlocked() : this(0, 0) {
		}

		/// <summary>
		/// Message id 132. Both arrays get the same size, and each slot is filled through add. The
		/// default constructor therefore gives two empty arrays.
		/// </summary>
		public SAchievUnlocked(int uid, int size) : base(132) {

			this.uid = uid;
			this.aid = new int[size];
			this.index = new int[size];
		}

		/// <summary>
		/// num must be below the size given to the constructor, or indexing the arrays throws.
		/// </summary>
		public virtual void add(int num, int aid, int index) {
			this.aid[num] = aid;
			this.index[num] = index;
		}

		protected internal override void readImpl(BinaryReader @in) {

			this.uid = @in.ReadInt32();
			this.aid = Msg.readIntArray(@in);
			this.index = Msg.readIntArray(@in);
		}

		protected internal override void writeImpl(BinaryWriter @out) {

			@out.Write(uid);
			writeArray(@out, this.aid);
			writeArray(@out, this.index);
		}

		/// <summary>
		/// This walks aid and indexes into index at the same position. The two arrays must be the
		/// same length.
		/// </summary>
		protected internal override void toStringImpl(StringBuilder @out) {

			@out.Append(",uid=");
			@out.Append(uid);
			for (int i = 0; i < this.aid.Length; i++) {
				@out.Append(",[aid=");
				@out.Append(this.aid[i]);
				@out.Append(",index=");
				@out.Append(this.index[i]);
				@out.Append("]");
			}
		}
	}
}
