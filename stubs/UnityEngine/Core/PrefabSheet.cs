// Part of the Unity engine stand-in (no Unity counterpart): a prefab sheet, the file
// Resources/<path>.txt beside the running program, that gives the lengths of a placeholder
// prefab's arrays and lists of components, one "field count" line each.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	internal sealed class PrefabSheet
	{
		private readonly Dictionary<string, int> m_Counts = new Dictionary<string, int>();

		internal static string ResourcesFolder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

		internal static PrefabSheet Load(string path)
		{
			string file = Path.Combine(ResourcesFolder, path + ".txt");
			if (!File.Exists(file))
				return null;
			PrefabSheet sheet = new PrefabSheet();
			foreach (string raw in File.ReadAllLines(file))
			{
				string line = raw.Trim();
				if (line.Length == 0 || line.StartsWith("#")) continue;
				string[] parts = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
				int n;
				if (parts.Length == 2 && int.TryParse(parts[1], out n))
					sheet.m_Counts[parts[0]] = n;
				else
					Debug.LogWarning("Prefab sheet " + file + ": line not understood: " + raw);
			}
			return sheet;
		}

		internal int Count(string field)
		{
			int n;
			return m_Counts.TryGetValue(field, out n) ? n : 0;
		}
	}
}
