// The start (no counterpart in the game): does the engine's part and no more. It builds the scene
// objects that the program looks up, adds the game's behaviour with Server and Port pointing at
// the game's server stand-in, and runs frames until Application.Quit, `quit` or the end of its
// standard input. Standard input: `print`, `tap <path>`, `type <path> <text>`, `drag <path> <0..1>`
// (a scrollbar's handle), `key <key>` (a key pressed on the device, e.g. `key escape`, its back
// key), `quit`.
//
// Usage: Host [--dice] [--server HOST] [--port PORT] [--fps N]
// Environment: GAME_SERVER, GAME_PORT (the same as --server and --port).
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

namespace Host
{
	public static class Program
	{
		private static bool dice;
		private static string server = "127.0.0.1";
		private static string port = "7777";

		public static int Main(string[] args)
		{
			int fps = 40;
			server = Environment.GetEnvironmentVariable("GAME_SERVER") ?? server;
			port = Environment.GetEnvironmentVariable("GAME_PORT") ?? port;
			for (int i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--dice": dice = true; break;
					case "--bingo": dice = false; break;
					case "--server": server = args[++i]; break;
					case "--port": port = args[++i]; break;
					case "--fps": fps = int.Parse(args[++i]); break;
					default:
						Console.Error.WriteLine("usage: Host [--dice] [--server HOST] [--port PORT] [--fps N]");
						return 2;
				}
			}

			EngineLoop.ApplicationIdentifier = dice ? "games.renranex" : "com.selmeren.bingotournament";
			EngineLoop.SceneBuilder = delegate { Scene.Build(dice, server, port); };
			Scene.Build(dice, server, port);

			// Standard input is read on its own thread; its commands run between frames.
			var commands = new BlockingCollection<string>();
			var reader = new Thread(delegate ()
			{
				string line;
				while ((line = Console.In.ReadLine()) != null)
					commands.Add(line);
				commands.Add("quit");
			});
			reader.IsBackground = true;
			reader.Start();

			var frameTime = TimeSpan.FromSeconds(1.0 / fps);
			var clock = Stopwatch.StartNew();
			while (!EngineLoop.QuitRequested)
			{
				TimeSpan start = clock.Elapsed;
				EngineLoop.RunFrame();

				string command;
				bool quit = false;
				while (!quit && commands.TryTake(out command))
					quit = Run(command);
				if (quit)
					break;

				TimeSpan left = frameTime - (clock.Elapsed - start);
				if (left > TimeSpan.Zero)
					Thread.Sleep(left);
			}
			Console.Out.Flush();
			return 0;
		}

		/// One line of standard input; true to quit.
		private static bool Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0)
				return false;
			int space = line.IndexOf(' ');
			string verb = space < 0 ? line : line.Substring(0, space);
			string rest = space < 0 ? "" : line.Substring(space + 1).Trim();
			try
			{
				switch (verb)
				{
					case "quit":
						return true;
					case "print":
						Console.Out.WriteLine(ScreenText.Print());
						Console.Out.WriteLine("--");
						break;
					case "tap":
						rest = rest.Trim('"');
						Console.Out.WriteLine(ScreenText.Tap(rest) ? "tapped " + rest : "no tap: " + rest);
						break;
					case "type":
					{
						// The path ends at the first space, or is quoted when it holds spaces; the
						// rest is the text.
						string path, text;
						int sep;
						if (rest.StartsWith("\""))
						{
							sep = rest.IndexOf('"', 1);
							path = sep < 0 ? rest.Substring(1) : rest.Substring(1, sep - 1);
							text = sep < 0 ? "" : rest.Substring(sep + 1).TrimStart();
						}
						else
						{
							sep = rest.IndexOf(' ');
							path = sep < 0 ? rest : rest.Substring(0, sep);
							text = sep < 0 ? "" : rest.Substring(sep + 1);
						}
						Console.Out.WriteLine(ScreenText.Type(path, text) ? "typed into " + path : "no field: " + path);
						break;
					}
					case "drag":
					{
						// A scrollbar's handle dragged to a value: `drag <path> <0..1>`.
						int sep = rest.LastIndexOf(' ');
						string path = sep < 0 ? rest : rest.Substring(0, sep).Trim('"');
						float value;
						bool done = sep > 0 && float.TryParse(rest.Substring(sep + 1), System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) && ScreenText.Drag(path, value);
						Console.Out.WriteLine(done ? "dragged " + path : "no scrollbar: " + path);
						break;
					}
					case "key":
					{
						// A key pressed on the device, by its KeyCode name: `key escape` is the back key.
						KeyCode key;
						bool known = Enum.TryParse(rest, true, out key);
						if (known)
							EngineLoop.PressKey(key);
						Console.Out.WriteLine(known ? "pressed " + key : "no key: " + rest);
						break;
					}
					default:
						Console.Out.WriteLine("commands: print | tap <path> | type <path> <text> | drag <path> <0..1> | key <key> | quit");
						break;
				}
			}
			catch (Exception e)
			{
				Console.Out.WriteLine(verb + " failed: " + e);
			}
			Console.Out.Flush();
			return false;
		}
	}
}
