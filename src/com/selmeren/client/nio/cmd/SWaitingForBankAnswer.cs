/*
 * Incoming message built with 200 that carries uid, a game id and a name. readImpl reads two Int32
 * values, then a string via readString, in that fixed order. Until it runs, the parameterless
 * constructor leaves -1, -1 and null in place.
 */
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd{
public class SWaitingForBankAnswer : Msg {

	public int uid;
	public int gameId;
	public string name;

	public SWaitingForBankAnswer()
		: this(-1, -1, null) {
	}

	public SWaitingForBankAnswer(int uid, int gameId, string name)
		: base(200) {
		this.uid = uid;
		this.gameId = gameId;
	    this.name = name;
	}
	
	protected internal override void toStringImpl(StringBuilder @out) {
	    @out.Append(",uid=");
	    @out.Append(this.uid);
	    @out.Append(",gameId=");
	    @out.Append(this.gameId);
	    @out.Append(",name=");
	    @out.Append(name);
	}

	protected internal override void readImpl(BinaryReader @in)
	{
		uid = @in.ReadInt32();
		gameId = @in.ReadInt32();
	    name = readString(@in);
	}

}
}
