using com.selmeren.nio;
using Xunit;

namespace Tests
{
	/// The message factories: the message made for an incoming id is the class that carries that
	/// id (value messages take theirs from the body).
	public class FactoryTests
	{
		[Theory]
		[InlineData("com.selmeren.client.nio.BasicPlayerMsgFactory")]
		[InlineData("com.selmeren.bingotournament.client.nio.BTPlayerMsgFactory")]
		[InlineData("games.renranex.client.YAPlayerMsgFactory")]
		public void EachIdMakesTheMessageOfThatId(string factory)
		{
			var f = (MsgFactory)Activator.CreateInstance(typeof(Msg).Assembly.GetType(factory), true);
			int made = 0;
			for (short id = 0; id < 2000; id++)
			{
				Msg m = f.create(id);
				if (m.GetType() == typeof(Msg) || m.GetType().DeclaringType == typeof(Msg))
					continue;
				Assert.True(m.getId() == id, id + " makes " + m.GetType().Name + " of id " + m.getId());
				made++;
			}
			Assert.True(made > 10);
		}
	}
}
