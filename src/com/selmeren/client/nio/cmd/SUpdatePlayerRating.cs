/*
 * Carries a player's rating, balance and experience, plus energy, gems, tokens and energyBonusNum
 * when the version allows. The constructors set version 1 and default every number to -1. readImpl
 * uses version both to choose the width of experience and to decide whether the four trailing ints
 * are present.
 */
namespace com.selmeren.client.nio.cmd
{
	using Msg = com.selmeren.nio.Msg;
	
	public class SUpdatePlayerRating:Msg
	{
		public int uid;
		
		public long rating;
		
		public long balance;
		
		public long experience;

	    public int energy;

	    public int gems;

	    public int tokens;

	    public int energyBonusNum;

		public SUpdatePlayerRating():this(- 1, - 1L, - 1L, - 1L, -1,-1,-1,-1)
		{
		}
		
		public SUpdatePlayerRating(int uid, long rating, long balance, long experience, int energy = -1, int gems = -1, int tokens = -1, int energyBonusNum = -1):base(211)
		{
			version = 1;
			this.uid = uid;
			this.rating = rating;
			this.balance = balance;
			this.experience = experience;
		    this.energy = energy;
		    this.gems = gems;
		    this.tokens = tokens;
		    this.energyBonusNum = energyBonusNum;		    
		}

		protected internal override void  toStringImpl(System.Text.StringBuilder @out)
		{
			@out.Append(",uid=");
			@out.Append(uid);
			@out.Append(",rating=");
			@out.Append(rating);
			@out.Append(",balance=");
			@out.Append(balance);
			@out.Append(",experience=");
			@out.Append(experience);
		    @out.Append(",energy=");
		    @out.Append(energy);
		    @out.Append(",gems=");
		    @out.Append(gems);
		    @out.Append(",tokens=");
		    @out.Append(tokens);
		    @out.Append(",energyBonusNum=");
		    @out.Append(energyBonusNum);
		}

		protected internal override void readImpl(System.IO.BinaryReader @in)
		{
			uid = @in.ReadInt32();
			rating = @in.ReadInt64();
			balance = @in.ReadInt64();
			// Up to version 1 experience is a 4-byte int; above it, 8 bytes. With version 1 as the
			// constructor sets it, the stream holds 4 bytes for experience followed by the four
			// extra ints.
			experience = version <= 1?@in.ReadInt32():@in.ReadInt64();
		    // At version 0 or below the four fields are not read and keep their earlier values, -1
		    // from the defaults.
		    if (version > 0)
		    {
		        energy = @in.ReadInt32();
		        gems = @in.ReadInt32();
		        tokens = @in.ReadInt32();
		        energyBonusNum = @in.ReadInt32();
		    }
		}
	}
}
