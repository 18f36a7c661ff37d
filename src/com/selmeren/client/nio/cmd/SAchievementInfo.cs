/*
 * Transfers one Achievement under message id 235. readImpl feeds the fixed fields straight into
 * the Achievement constructor, then reads a packed games value and a market content type. It reads
 * the eleven market fields only when that type is not none, and writeImpl emits the same sequence,
 * so the two methods must change together. toStringImpl lists every field, including the market
 * ones even when they were not sent.
 */
using com.selmeren.client.data.achiev;
using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {


using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// A single achievement
	/// </summary>
	public class SAchievementInfo : Msg {

		/// <summary>
		/// the achievement
		/// </summary>
		public Achievement achiev;

		public SAchievementInfo() : this(null) {
		}

		public SAchievementInfo(Achievement achiev) : base(235) {
			this.achiev = achiev;
		}

		protected internal override void readImpl(BinaryReader @in) {

			// Constructor arguments are evaluated left to right, so these reads follow the wire
			// order: an int id, a signed byte event, six ints, a long, a signed byte status and
			// five more ints.
			achiev = new Achievement(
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
			// The games value arrives as one 64-bit number and is handed with achiev.games to
			// Utilities.unpack, the counterpart of the Utilities.pack call in writeImpl.
			Utilities.unpack(achiev.games, @in.ReadInt64());
			achiev.marketContentTyp = Achievement.MarketContentType.valueOf(@in.ReadSByte());
			// When the type is none, the market fields are absent from the stream and keep the
			// values they had after construction.
			if (achiev.marketContentTyp != Achievement.MarketContentType.none)
			{
				achiev.stock = @in.ReadInt32();
				achiev.sold = @in.ReadInt32();
				achiev.price = @in.ReadInt64();
				achiev.startTime = @in.ReadInt32();
				achiev.endTime = @in.ReadInt32();
				achiev.marketCategory = @in.ReadInt32();
				achiev.marketSubcategory = @in.ReadInt32();
				achiev.salePrice = @in.ReadInt64();
				achiev.saleStart = @in.ReadInt32();
				achiev.saleEnd = @in.ReadInt32();
				achiev.sortField = @in.ReadInt32();
			}
		}

		/// <summary>
		/// Writes in exactly the read order. Each value's C# type decides how many bytes
		/// BinaryWriter emits, so the event and status ids must be single bytes, and name,
		/// description and objective must be ints, for readImpl to stay aligned.
		/// </summary>
		protected internal override void writeImpl(BinaryWriter @out) {
			@out.Write(achiev.id);
			@out.Write(achiev.@event.getID());
			@out.Write(achiev.name);
			@out.Write(achiev.description);
			@out.Write(achiev.objective);
			@out.Write(achiev.visibleFrom);
			@out.Write(achiev.visibleUntil);
			@out.Write(achiev.secret);
			@out.Write(achiev.utime);
			@out.Write(achiev.status.getID());
			@out.Write(achiev.imageSmall);
			@out.Write(achiev.imageMedium);
			@out.Write(achiev.imageLarge);
			@out.Write(achiev.category);
			@out.Write(achiev.subcategory);
			// pack folds the games collection into the single long that readImpl later passes to
			// unpack.
			long games = Utilities.pack(achiev.games);
			@out.Write(games);
			Achievement.MarketContentType contentType = achiev.marketContentTyp;
			@out.Write(contentType.getID());
			// The market block is written only for a type other than none, matching the condition
			// on the read side.
			if (contentType != Achievement.MarketContentType.none)
			{
				@out.Write(achiev.stock);
				@out.Write(achiev.sold);
				@out.Write(achiev.price);
				@out.Write(achiev.startTime);
				@out.Write(achiev.endTime);
				@out.Write(achiev.marketCategory);
				@out.Write(achiev.marketSubcategory);
				@out.Write(achiev.salePrice);
				@out.Write(achiev.saleStart);
				@out.Write(achiev.saleEnd);
				@out.Write(achiev.sortField);
			}
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			@out.Append(",aid=");
			@out.Append(achiev.id);
			@out.Append(",event=");
			@out.Append(achiev.@event);
			@out.Append(",name=");
			@out.Append(achiev.name);
			@out.Append(",description=");
			@out.Append(achiev.description);
			@out.Append(",objective=");
			@out.Append(achiev.objective);
			@out.Append(",legendarySince=");
			@out.Append(achiev.visibleFrom);
			@out.Append(",secret=");
			@out.Append(achiev.secret);
			@out.Append(",utime=");
			@out.Append(achiev.utime);
			@out.Append(",status=");
			@out.Append(achiev.status);
			@out.Append(",imageSmall=");
			@out.Append(achiev.imageSmall);
			@out.Append(",imageMedium=");
			@out.Append(achiev.imageMedium);
			@out.Append(",imageLarge=");
			@out.Append(achiev.imageLarge);
			@out.Append(",category=");
			@out.Append(achiev.category);
			@out.Append(",subcategory=");
			@out.Append(achiev.subcategory);
			@out.Append(",games=");
			@out.Append(achiev.games);
			@out.Append(",marketContentTyp=");
			@out.Append(achiev.marketContentTyp);
			@out.Append(",stock=");
			@out.Append(achiev.stock);
			@out.Append(",sold=");
			@out.Append(achiev.sold);
			@out.Append(",price=");
			@out.Append(achiev.price);
			@out.Append(",startTime=");
			@out.Append(achiev.startTime);
			@out.Append(",endTime=");
			@out.Append(achiev.endTime);
			@out.Append(",marketCategory=");
			@out.Append(achiev.marketCategory);
			@out.Append(",marketSubcategory=");
			@out.Append(achiev.marketSubcategory);
			@out.Append(",salePrice=");
			@out.Append(achiev.salePrice);
			@out.Append(",saleStart=");
			@out.Append(achiev.saleStart);
			@out.Append(",saleEnd=");
			@out.Append(achiev.saleEnd);
			@out.Append(",sortField=");
			@out.Append(achiev.sortField);
		}
	}
}
