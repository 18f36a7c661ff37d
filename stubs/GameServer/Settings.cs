// Part of the game's server stand-in (no counterpart in the game): the settings (S_PARAMS) that
// the client asks for after connecting, sent as the program reads them: "key \u0001 value" pairs,
// gzipped, in chunks. Every URL points at the stand-in's own HTTP port on 127.0.0.1. As the game's
// rooms do, each game has its own settings besides the common ones: data/settings.txt, then
// data/settings-<game id>.txt (42 the bingo tournaments, 33 the dice game), and a room's own
// (data/settings-<game id>-<room>.txt: the dice game's party room).
using System.Collections.Generic;
using System.IO;
using System.Text;
using com.selmeren.client.nio.cmd;
using ICSharpCode.SharpZipLib.GZip;

namespace GameServer
{
	public static class Settings
	{
		private const int ChunkSize = 32 * 1024;

		/// The settings of data/settings.txt, then those of the game's own file and of the room's,
		/// then the stand-in's own URLs and ports.
		public static Dictionary<string, string> For(int gameId, string room = null)
		{
			var all = new Dictionary<string, string>();
			Read(Path.Combine(Program.DataDir, "settings.txt"), all);
			Read(Path.Combine(Program.DataDir, "settings-" + gameId + ".txt"), all);
			if (room != null)
				Read(Path.Combine(Program.DataDir, "settings-" + gameId + "-" + room + ".txt"), all);
			foreach (KeyValuePair<string, string> kv in Own())
				all[kv.Key] = kv.Value;
			return all;
		}

		internal static void Read(string file, Dictionary<string, string> all)
		{
			if (!File.Exists(file))
				return;
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				int eq = line.IndexOf('=');
				if (line.Length == 0 || line.StartsWith("#") || eq <= 0)
					continue;
				all[line.Substring(0, eq).Trim()] = line.Substring(eq + 1).Trim();
			}
		}

		private static Dictionary<string, string> Own()
		{
			string http = "http://" + Program.Host + ":" + Program.HttpPort;
			return new Dictionary<string, string>
			{
				{ "URL_ELRITEC", http + "/elritec?" },
				{ "MOBILE_BASE_URL", http },
				{ "WEB_SCRIPTS_PATH", "/scripts/" },
				{ "URL_CHECK_PLAYER_NAME", "checkname?name=<name>&lang=<lang>" },
				{ "SQUARE_PHOTO_URL", http + "/avatars/<size>/<name>.png" },
				{ "VIP_FOTOS_PATH", http + "/avatars/<size>/<name>.png" },
				{ "URL_AVATAR_UPLOAD_PATH", http + "/avatars/upload" },
				{ "ACHIEVS_ICONS_PATH", http + "/achievs/<size>/" },
				{ "SELMEREN_API_URL", http + "/api" },
				{ "PRODUCT_URL", http + "/products.xml" },
				{ "CHAT_IRC_PORT", Program.IrcPort.ToString() },
				{ "CHAT_IRC_CHANNEL", "#lobby" },
				{ "CHAT_IRC_PASSWORD", "" },
			};
		}

		/// The settings as the S_PARAMS chunks that carry them.
		public static List<SParams> Pack(Dictionary<string, string> settings)
		{
			var sb = new StringBuilder();
			bool first = true;
			foreach (KeyValuePair<string, string> kv in settings)
			{
				if (!first)
					sb.Append('\u0001');
				first = false;
				sb.Append(kv.Key).Append('\u0001').Append(kv.Value);
			}
			var mem = new MemoryStream();
			using (var gz = new GZipOutputStream(mem))
			{
				gz.IsStreamOwner = false;
				byte[] text = Encoding.UTF8.GetBytes(sb.ToString());
				gz.Write(text, 0, text.Length);
			}
			byte[] all = mem.ToArray();
			var chunks = new List<SParams>();
			for (int off = 0; off < all.Length || off == 0; off += ChunkSize)
			{
				int n = System.Math.Min(ChunkSize, all.Length - off);
				byte[] part = new byte[n];
				System.Array.Copy(all, off, part, 0, n);
				chunks.Add(new SParams(off + n >= all.Length, part));
				if (off + n >= all.Length)
					break;
			}
			return chunks;
		}
	}
}
