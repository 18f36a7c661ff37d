using System.Diagnostics;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	[CollectionDefinition("engine", DisableParallelization = true)]
	public class EngineCollection { }

	/// The engine's part for a test, as host/ does it: the scene's own objects and the game's
	/// behaviour, frames run until the screen shows what the test waits for; the scene is emptied
	/// afterwards.
	public sealed class Engine : IDisposable
	{
		public Engine(bool dice, int port)
		{
			Clear();
			EngineLoop.ApplicationIdentifier = dice ? "games.renranex" : "com.selmeren.bingotournament";
			EngineLoop.SceneBuilder = delegate { Host.Scene.Build(dice, "127.0.0.1", port.ToString()); };
			Host.Scene.Build(dice, "127.0.0.1", port.ToString());
		}

		/// Runs frames (about 60 a second) until the printed screen satisfies the condition; the
		/// last screen is returned. Fails after the timeout with the screen in the message.
		public string RunUntil(Func<string, bool> done, double seconds = 30)
		{
			var clock = Stopwatch.StartNew();
			string screen = "";
			while (clock.Elapsed.TotalSeconds < seconds)
			{
				EngineLoop.RunFrame();
				screen = ScreenText.Print();
				if (done(screen))
					return screen;
				Thread.Sleep(15);
			}
			Assert.Fail("timed out after " + seconds + " s; the screen:\n" + screen);
			return screen;
		}

		public string RunUntil(string text, double seconds = 30)
		{
			return RunUntil(s => s.Contains(text), seconds);
		}

		public void Frames(int n)
		{
			for (int i = 0; i < n; i++)
			{
				EngineLoop.RunFrame();
				Thread.Sleep(15);
			}
		}

		/// Logs in by name and password from the sign-in screen that the start shows.
		public void LogIn(string name = "demo", string password = "demo1234")
		{
			RunUntil("gpButton [button]", 60);
			Assert.True(ScreenText.Tap("SignInView(Clone)/gpButton"));
			RunUntil("LoginView(Clone)", 10);
			Assert.True(ScreenText.Type("LoginView(Clone)/login", name));
			Assert.True(ScreenText.Type("LoginView(Clone)/pass", password));
			Assert.True(ScreenText.Tap("LoginView(Clone)/play"));
		}

		public static int FreePort()
		{
			var l = new TcpListener(IPAddress.Loopback, 0);
			l.Start();
			int port = ((IPEndPoint)l.LocalEndpoint).Port;
			l.Stop();
			return port;
		}

		/// A connected pair of sockets on 127.0.0.1: the program's end and the other end.
		public static (TcpClient client, TcpClient server) Loopback()
		{
			var listener = new TcpListener(IPAddress.Loopback, 0);
			listener.Start();
			try
			{
				var client = new TcpClient();
				client.Connect(IPAddress.Loopback, ((IPEndPoint)listener.LocalEndpoint).Port);
				return (client, listener.AcceptTcpClient());
			}
			finally
			{
				listener.Stop();
			}
		}

		public void Dispose()
		{
			Clear();
		}

		static void Clear()
		{
			EngineLoop.SceneBuilder = null;
			foreach (GameObject go in Resources.FindObjectsOfTypeAll(typeof(GameObject)).OfType<GameObject>().ToArray())
				if (go != null && go.transform.parent == null)
					UnityEngine.Object.DestroyImmediate(go);
			EngineLoop.RunFrame();
			// a fresh start of the app on a fresh device
			typeof(Application).GetField("s_QuitRequested", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
			typeof(EngineLoop).GetField("s_QuitMessagesSent", System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.NonPublic).SetValue(null, false);
			com.selmeren.client.Env.INSTANCE = null;
			foreach (string key in new[] { "User", "Pass", "PassEncrypted", "isFacebook", "server", "port", "RDRoomServer", "RDRoomPort" })
				PlayerPrefs.DeleteKey(key);
		}
	}
}
