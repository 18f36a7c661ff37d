/*
 * Maps numeric message ids to message objects. Ids 1 to 8 give a new typed value message, 102 and
 * 103 return the existing Msg.PING and Msg.PONG objects, and any other id gives a plain Msg
 * carrying that id.
 */
namespace com.selmeren.nio
{
	public abstract class MsgFactory
	{
		public virtual Msg create(short id)
		{
			switch (id)
			{
			case 1:
				return new com.selmeren.nio.Msg.ByteM();
			case 2:
				return new com.selmeren.nio.Msg.ShortM();
			case 3:
				return new com.selmeren.nio.Msg.Int();
			case 4:
				return new com.selmeren.nio.Msg.LongM();
			case 5:
				return new com.selmeren.nio.Msg.FloatM();
			case 6:
				return new com.selmeren.nio.Msg.DoubleM();
			case 8:
				return new com.selmeren.nio.Msg.Bool();
			case 7:
				return new com.selmeren.nio.Msg.Str();
			// PING and PONG are returned from Msg's members rather than constructed here.
			case 102:
				return com.selmeren.nio.Msg.PING;
			case 103:
				return com.selmeren.nio.Msg.PONG;
			default:
				return new com.selmeren.nio.Msg(id);
			}
		}
		protected MsgFactory()
		{
		}
	}
}
