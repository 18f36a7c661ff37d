// Part of the game's server stand-in (no counterpart in the game): the answer to the client's
// version check (the Elritec action iosCheckVersion), from data/version.txt, read on every check:
// a build older than MIN_VERSION must update (result 0), one older than LATEST_VERSION may update
// (1), any other goes on (2); the texts are the latest version's.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace GameServer
{
	public static class Versions
	{
		public static void Check(StringBuilder x, string buildVersion)
		{
			var v = new Dictionary<string, string>();
			Settings.Read(Path.Combine(Program.DataDir, "version.txt"), v);
			// "22.3.8-Build20161220-5967a" is version 22.3.8
			Version build = Parse((buildVersion ?? "").Split('-')[0]);
			string result = build < Parse(Get(v, "MIN_VERSION")) ? "0" : build < Parse(Get(v, "LATEST_VERSION")) ? "1" : "2";
			HttpServer.Action(x, "checkVersionResult", "result", result, "headerText", Get(v, "HEADER"), "title", Get(v, "TITLE"), "bodyText", Get(v, "BODY"));
		}

		private static string Get(Dictionary<string, string> v, string key)
		{
			string s;
			return v.TryGetValue(key, out s) ? s : "";
		}

		private static Version Parse(string s)
		{
			Version r;
			return Version.TryParse(s, out r) ? r : new Version(0, 0);
		}
	}
}
