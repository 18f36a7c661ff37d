/*
 * Holds per-achievement progress for one player under message id 245, keyed by achievement id. The
 * uid and the entry count come first, then each entry as the id, three ints and a boolean.
 */
using com.selmeren.util.support;
using System.Collections.Generic;
using com.selmeren.client.data.achiev;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// The progress of achievements
	/// </summary>
	public class SAchievProgress : Msg {

		/// <summary>
		/// the uid of the player
		/// </summary>
		public int uid;

		/// <summary>
		/// aid -&gt; Progress
		/// </summary>
		public readonly Dictionary<VKey<int>, Achievement.Progress> data;

		public SAchievProgress(): this(0) {
		}

		public SAchievProgress(int uid) : base(245) {

			this.uid = uid;
			this.data = new Dictionary<VKey<int>, Achievement.Progress>();
		}

		protected internal override void readImpl(BinaryReader @in) {

			this.uid = @in.ReadInt32();
			for (int len = @in.ReadInt32(), i = 0; i < len; i++) {
				// C# evaluates the indexer key before the assigned value, and constructor
				// arguments left to right, so the id is read first and then statId, value,
				// endValue and equalTo. data is not cleared first, and a later equal key
				// overwrites the earlier one. A negative count reads no entries.
				this.data[new VKey<int>(@in.ReadInt32())] = new Achievement.Progress(@in.ReadInt32(), @in.ReadInt32(), @in.ReadInt32(), Msg.readBoolean(@in));
			}
		}

		protected internal override void writeImpl(BinaryWriter @out) {

			 @out.Write(uid);
			 @out.Write(this.data.Count);
			 foreach (VKey<int> aid in this.data.Keys) {
				 int val = aid.value;
				 @out.Write(val);
				 Achievement.Progress progress = this.data[aid];
				 @out.Write(progress.statId);
				 @out.Write(progress.value);
				 @out.Write(progress.endValue);
				 Msg.writeBoolean(@out, progress.equalTo);
			 }
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			 @out.Append(",data=");
			 @out.Append(this.data.Count);
		}
	}
}
