/*
 * Incoming message built with 105 that carries a version string and an Int32 game id. readImpl
 * reads them in that order, and the parameterless constructor holds null and -1 until then.
 */
using System;
using System.IO;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.client.nio.cmd{

public class SVersion : Msg {

	public String _version;
	public int gameId;

	public SVersion()
          : this(null, -1)
	{
	}


	public SVersion(String version, int gameId)
		: base(105) {
		this._version = version;
		this.gameId = gameId;
	}
	
	protected internal override void toStringImpl(StringBuilder @out) {
	    @out.Append(",version=");
	    @out.Append(this._version);
	    @out.Append(",gameId=");
	    @out.Append(this.gameId);
	}

	protected internal override void readImpl(BinaryReader @in)
	{
        _version = readString(@in);
		gameId = @in.ReadInt32();
	}

}
}
