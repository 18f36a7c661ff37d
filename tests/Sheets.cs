namespace Tests
{
	/// Prefab sheets (the engine stand-in's list lengths for placeholder prefabs) that the bingo
	/// game's screens need, written beside the tests where the program does not bring them.
	static class Sheets
	{
		static readonly string[][] sheets =
		{
			new[] { "Prefabs/BingoTournament/Game/gamecard", "cells 25", "claimHint 5" },
			new[] { "Prefabs/BingoTournament/Game/opp_card", "cells 25" },
		};

		public static void Ensure()
		{
			foreach (string[] s in sheets)
			{
				string file = Path.Combine(AppContext.BaseDirectory, "Resources", s[0] + ".txt");
				if (File.Exists(file))
					continue;
				Directory.CreateDirectory(Path.GetDirectoryName(file));
				File.WriteAllLines(file, s.Skip(1));
			}
		}
	}
}
