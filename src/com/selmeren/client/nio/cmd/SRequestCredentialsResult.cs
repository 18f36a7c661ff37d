/*
 * Holds a message with code 258 carrying two flags, success and showError, which are read from a
 * binary stream and appended to its text form.
 */
using System.Text;

namespace com.selmeren.client.nio.cmd
{

	public class SRequestCredentialsResult : global::com.selmeren.nio.Msg
	{
		public bool success;
		public bool showError;

		/// <summary>
		/// Both flags start false until readImpl overwrites them.
		/// </summary>
		public SRequestCredentialsResult() : this(false, false)
		{
		}

	    public SRequestCredentialsResult(bool success, bool showError) : base(258)
		{
			this.success = success;
			this.showError = showError;
		}

	    protected internal override void toStringImpl(StringBuilder @out )
	    {
            @out.Append(",success=");
			@out.Append(success);
			@out.Append(",showError=");
			@out.Append(showError);
	    }

	    protected internal override void readImpl(System.IO.BinaryReader @in)
	    {
	        // The flags are read in a fixed order, success then showError, so the stream must
	        // supply them in that order.
	        success = global::com.selmeren.nio.Msg.readBoolean(@in);
			showError = global::com.selmeren.nio.Msg.readBoolean(@in);
		}
	}

}
