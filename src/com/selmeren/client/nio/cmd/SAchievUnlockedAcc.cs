/*
 * Decodes a list of unlocked-achievement entries, each for one player uid with its own list of
 * achievement ids and name indices. Every list on the wire is prefixed by an int count, and a
 * negative count makes that list null rather than empty.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Any newly unlocked achievements
	/// </summary>
	public class SAchievUnlockedAcc : Msg {

		/// <summary>
		/// the achievement entries
		/// </summary>
		public List<SAchievUnlockedAccEntry> entries;

		public SAchievUnlockedAcc() : base(275) {
			entries = new List<SAchievUnlockedAccEntry>();
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			@out.Append(",unlocks=");
			if (entries == null) {
				@out.Append("null");
			} else {
				@out.Append('{');
				@out.Append("size:");
				@out.Append(entries.Count);
				@out.Append('}');
			}
		}

		protected internal override void readImpl(BinaryReader @in) {

			int len = @in.ReadInt32();
			if (len < 0) {
				entries = null;
			} else {
				entries = new List<SAchievUnlockedAccEntry>();
				for (int i = 0; i < len; i++) {
					SAchievUnlockedAccEntry entry = new SAchievUnlockedAccEntry();
					// Each entry is the uid, then the aid list, then the index list. The two
					// blocks share one layout and differ only in the list they fill.
					entry.uid = @in.ReadInt32();
					{
						int size = @in.ReadInt32();
						if (size < 0) {
							entry.aid = null;
						} else {
							entry.aid = new List<int>();
							for (int j = 0; j < size; j++) {
								entry.aid.Add(@in.ReadInt32());
							}
						}
					}
					{
						int size = @in.ReadInt32();
						if (size < 0) {
							entry.index = null;
						} else {
							entry.index = new List<int>();
							for (int j = 0; j < size; j++) {
								entry.index.Add(@in.ReadInt32());
							}
						}
					}
					entries.Add(entry);
				}
			}
		}
	}
	public sealed class SAchievUnlockedAccEntry
	{

	/// <summary>
	/// the player
	/// </summary>
	public int uid;

	/// <summary>
	/// collection of achievement ids
	/// </summary>
	public List<int> aid;

	/// <summary>
	/// collection of names to show
	/// </summary>
	public List<int> index;

	/// <summary>
	/// Both lists start empty so a new entry is usable before decoding. readImpl replaces them with
	/// freshly built lists or with null.
	/// </summary>
	public SAchievUnlockedAccEntry()
	{
		this.aid = new List<int>();
		this.index = new List<int>();
	}
}
}
