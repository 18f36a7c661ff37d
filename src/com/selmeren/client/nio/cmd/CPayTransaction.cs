using System.IO;
using System.Text;

namespace com.selmeren.client.nio.cmd {

	
	using Msg = com.selmeren.nio.Msg;

	/// <summary>
	/// Debit an account (authenticated player)
	/// <para>
	/// Possible response: SPayTransaction
	/// </para>
	/// </summary>
	public class CPayTransaction : Msg {

	/// <summary>
	/// the game id
	/// </summary>
	public int gameId;

	/// <summary>
	/// perk mask of all perks that should be paid
	/// </summary>
	public int perkMask;

	/// <summary>
	/// Message id 329. The server may answer with SPayTransaction.
	/// </summary>
	public CPayTransaction() : base(329) {
	}

		public CPayTransaction(int gameId, int perkMask) : this() {
		this.gameId = gameId;
		this.perkMask = perkMask;
		}

		protected internal override void toStringImpl(StringBuilder @out) {
			@out.Append(",gameId=");
			@out.Append(gameId);
			@out.Append(",perkMask=");
			@out.Append(perkMask);
		}

	/// <summary>
	/// Both values are sent as raw ints in this order: gameId, then perkMask. perkMask is a bit
	/// mask, so several perks can be paid in one request.
	/// </summary>
	protected internal override void writeImpl(BinaryWriter @out)
	{
		@out.Write(gameId);
		@out.Write(perkMask);
	}
	}
}
