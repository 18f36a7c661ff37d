/*
 * Sends the achievement catalogue under message id 150. The message is a 16-bit count followed by
 * each Achievement in the same per-item layout SAchievementInfo uses, with the market block
 * present only when the content type is not none. split cuts the list into SubAchievementInfoPack
 * messages of at most MAX_SIZE entries. Each part shares message id 150 and the same layout but
 * writes only its own slice of the shared list, so it has the wire form of an ordinary pack.
 */
using System.Collections.Generic;
using com.selmeren.client.data.achiev;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {

	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// A collection of all achievements
	/// </summary>
	public class SAchievementInfoPack : Msg {

		/// <summary>
		/// Largest number of achievements one split part carries.
		/// </summary>
		public const int MAX_SIZE = 450;

		public readonly List<Achievement> achievs = new List<Achievement>();

		public SAchievementInfoPack() : base(150) {
		}

		protected internal override void readImpl(BinaryReader @in) {

			// The count is a signed 16-bit value. Each iteration reads one achievement and appends
			// it, so achievs is added to rather than replaced.
			for (int size = @in.ReadInt16(), i = 0; i < size; i++) {
				Achievement a = new Achievement(
							@in.ReadInt32(),
							Achievement.Event.valueOf(@in.ReadSByte()),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt64(),
							Achievement.Status.valueOf(@in.ReadSByte()),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32(),
							@in.ReadInt32());

				Utilities.unpack(a.games, @in.ReadInt64());

				a.marketContentTyp = Achievement.MarketContentType.valueOf(@in.ReadSByte());
				if (a.marketContentTyp != Achievement.MarketContentType.none)
				{
					a.stock = @in.ReadInt32();
					a.sold = @in.ReadInt32();
					a.price = @in.ReadInt64();
					a.startTime = @in.ReadInt32();
					a.endTime = @in.ReadInt32();
					a.marketCategory = @in.ReadInt32();
					a.marketSubcategory = @in.ReadInt32();
					a.salePrice = @in.ReadInt64();
					a.saleStart = @in.ReadInt32();
					a.saleEnd = @in.ReadInt32();
					a.sortField = @in.ReadInt32();
				}
				achievs.Add(a);
			}
		}

		protected internal override void writeImpl(BinaryWriter @out) {
			// The count is cast to short to match the 16-bit count readImpl expects.
			short size = (short) achievs.Count;
			@out.Write(size);
			for (int i = 0; i < size; i++) {
				Achievement a = achievs[i];
				@out.Write(a.id);
				@out.Write(a.@event.getID());
				@out.Write(a.name);
				@out.Write(a.description);
				@out.Write(a.objective);
				@out.Write(a.visibleFrom);
				@out.Write(a.visibleUntil);
				@out.Write(a.secret);
				@out.Write(a.utime);
				@out.Write(a.status.getID());

				@out.Write(a.imageSmall);
				@out.Write(a.imageMedium);
				@out.Write(a.imageLarge);
				@out.Write(a.category);
				@out.Write(a.subcategory);
				long games = Utilities.pack(a.games);
				@out.Write(games);

				Achievement.MarketContentType contentType = a.marketContentTyp;
				@out.Write(contentType.getID());
				if (contentType != Achievement.MarketContentType.none)
				{
					@out.Write(a.stock);
					@out.Write(a.sold);
					@out.Write(a.price);
					@out.Write(a.startTime);
					@out.Write(a.endTime);
					@out.Write(a.marketCategory);
					@out.Write(a.marketSubcategory);
					@out.Write(a.salePrice);
					@out.Write(a.saleStart);
					@out.Write(a.saleEnd);
					@out.Write(a.sortField);
				}
			}
		}

		/// <summary>
		/// The split version of the message to send all achievements to the client
		/// </summary>
		/// <returns> the list of split messages </returns>
		public virtual List<Msg> split() {
			// Capacity 1000/450+1 = 3 fits the parts for 1000 achievements. There i takes 0, 450
			// and 900, giving parts of 450, 450 and 100. With no achievements the loop never runs
			// and an empty list is returned.
			List<Msg> splittedMessages = new List<Msg>(achievs.Count/MAX_SIZE + 1);
			for (int i = 0; i < achievs.Count; i += MAX_SIZE) {
				splittedMessages.Add(new SubAchievementInfoPack(achievs, i));
			}
			return splittedMessages;
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			@out.Append(",achievs=");
			@out.Append(achievs.Count);
		}

		public class SubAchievementInfoPack : Msg {

			/// <summary>
			/// The same list object as the parent pack, not a copy, so later changes to it show up
			/// when this part is written.
			/// </summary>
			public readonly List<Achievement> achievs;
			private readonly int from;

			public SubAchievementInfoPack(List<Achievement> achievs, int from) : base(150) {

				this.achievs = achievs;
				this.from = from;
			}

			protected internal override void writeImpl(BinaryWriter @out) {

				// to caps the slice at the end of the list. For from 900 and 1000 achievements it
				// is 1000, so 100 entries are written.
				int to = System.Math.Min(from + MAX_SIZE, achievs.Count);
				@out.Write((short)(to - from));
				for (int i = from; i < to; i++) {
					Achievement a = achievs[i];
					@out.Write(a.id);
					@out.Write(a.@event.getID());
					@out.Write(a.name);
					@out.Write(a.description);
					@out.Write(a.objective);
					@out.Write(a.visibleFrom);
					@out.Write(a.visibleUntil);
					@out.Write(a.secret);
					@out.Write(a.utime);
					@out.Write(a.status.getID());

					@out.Write(a.imageSmall);
					@out.Write(a.imageMedium);
					@out.Write(a.imageLarge);
					@out.Write(a.category);
					@out.Write(a.subcategory);
					long games = Utilities.pack(a.games);
					@out.Write(games);

					Achievement.MarketContentType contentType = a.marketContentTyp;
					@out.Write(contentType.getID());
					if (contentType != Achievement.MarketContentType.none)
					{
						@out.Write(a.stock);
						@out.Write(a.sold);
						@out.Write(a.price);
						@out.Write(a.startTime);
						@out.Write(a.endTime);
						@out.Write(a.marketCategory);
						@out.Write(a.marketSubcategory);
						@out.Write(a.salePrice);
						@out.Write(a.saleStart);
						@out.Write(a.saleEnd);
						@out.Write(a.sortField);
					}
				}
			}

			protected internal override void toStringImpl(StringBuilder @out) {
				@out.Append(",achievs=");
				// Reports the slice size, for example Min(1000 - 900, 450) = 100.
				@out.Append(System.Math.Min(achievs.Count - from, MAX_SIZE));
			}
		}
	}
}
