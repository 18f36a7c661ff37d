using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The start of each game as the engine runs it, without a game server to connect to.
	[Collection("engine")]
	public class StartTests
	{
		[Theory]
		[InlineData(false)]
		[InlineData(true)]
		public void WithoutAServerTheGameSaysSoAndOkQuits(bool dice)
		{
			using var e = new Engine(dice, Engine.FreePort());
			string screen = e.RunUntil("LB_ERROR_NO_SERVER_TITLE", 30);
			Assert.Contains("Connecting to the game server...", screen);
			Assert.False(EngineLoop.QuitRequested);
			Assert.True(ScreenText.Tap("defaultError(Clone)/button"));
			Assert.True(EngineLoop.QuitRequested);
		}
	

		/// A server that drops the link while the game loads: the network problems dialog shows,
		/// and the game starts again and connects anew.
		[Fact]
		public void ADroppedLinkIsReportedAndTheGameConnectsAgain()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				using var e = new Engine(false, ((IPEndPoint)listener.LocalEndpoint).Port);
				e.RunUntil(_ => listener.Pending(), 20);
				listener.AcceptTcpClient().Close();
				e.RunUntil("LB_CONNECTION_PROBLEM_RECONNECT", 20);
				e.RunUntil(_ => listener.Pending(), 30);
				listener.AcceptTcpClient().Close();
			}
			finally
			{
				listener.Stop();
			}
		}
	}
}
