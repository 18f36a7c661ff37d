using com.selmeren.bingotournament.client.content.screens.game;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client;
using com.selmeren.client.data.player;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	/// The bingo game screen's card rules, played through BTGameScreen in the engine (the client
	/// started without a server, so Env is up): a line can be claimed once each of its cells is
	/// drawn and marked, the middle cell is wild, and a claimed line does not count again.
	[Collection("engine")]
	public class BingoCardTests
	{
		// card cell row i, column j holds 15 * j + i + 1 (B 1-15, I 16-30, ...)
		static byte Num(int i, int j) { return (byte)(15 * j + i + 1); }

		static SRoundData Round()
		{
			var rd = new SRoundData();
			for (int uid = 1; uid <= 2; uid++)
			{
				var card = new TBingoCard();
				for (int i = 0; i < 5; i++)
				{
					card.data[i] = new byte[5];
					for (int j = 0; j < 5; j++)
						card.data[i][j] = uid == 1 ? Num(i, j) : (byte)0;
				}
				rd.players.Add(new SRoundData.PlayerInfo { uid = uid, name = "p" + uid, card = card });
			}
			rd.settings = new TournamentSettings
			{
				winType = WinType.bingo,
				phases = new List<Phase> { new Phase(40, 50, Phase.Type.main), new Phase(75, 30, Phase.Type.extra) }
			};
			return rd;
		}

		static void Tap(int i, int j)
		{
			Assert.True(ScreenText.Tap("gamecard(Clone)/cells[" + (i * 5 + j) + "]/button"));
		}

		/// Whether the card's cell shows its mark on the screen.
		static bool Marked(int cell)
		{
			var lines = ScreenText.Print().Split('\n').Select(l => l.TrimEnd('\r')).ToList();
			int c = lines.FindIndex(lines.FindIndex(l => l.Trim() == "gamecard(Clone)"), l => l.Trim() == "cells[" + cell + "]");
			int indent = lines[c].Length - lines[c].TrimStart().Length;
			for (int k = c + 1; k < lines.Count && lines[k].Length - lines[k].TrimStart().Length > indent; k++)
				if (lines[k].Trim() == "mark")
					return true;
			return false;
		}

		static bool CanClaimShown()
		{
			return ScreenText.Print().Contains("    blink");
		}

		static BTGameScreen StartedScreen(Engine e)
		{
			e.RunUntil("LB_ERROR_NO_SERVER_TITLE");
			Env.INSTANCE.setMe(new BasicPlayer(1));
			Env.Put(BTKeySet.SHOW_CAN_CLAIM_ANIMATION, true);
			Env.Put(BTKeySet.SHOW_CAN_CLAIM_ANIMATION_ONLY_ONCE, false);
			var screen = new BTGameScreen(null);
			((Component)(object)screen.View).transform.SetParent(GameObject.Find("Main Canvas/JRootPane").transform, false);
			screen.StartRound(Round());
			e.Frames(20); // the start lock (one first-phase ball) runs out and clears the marks
			return screen;
		}

		[Fact]
		public void LinesAreClaimableWhenDrawnAndMarked_MiddleIsWild_ClaimedLinesDropOut()
		{
			using var e = new Engine(false, Engine.FreePort());
			var screen = StartedScreen(e);
			foreach (int j in new[] { 0, 1, 2, 3, 4 })
				screen.NewBall(new STBingoMove(Num(0, j), 0));   // row 0 drawn
			foreach (int j in new[] { 0, 1, 3 })
				screen.NewBall(new STBingoMove(Num(2, j), 0));   // row 2 drawn but for column 4

			for (int j = 0; j < 4; j++)
				Tap(0, j);
			Assert.False(CanClaimShown());
			Tap(0, 4);
			Assert.True(CanClaimShown());

			Tap(0, 4);     // unmarked again
			Assert.False(CanClaimShown());
			Tap(2, 0); Tap(2, 1); Tap(2, 3); Tap(2, 4);   // (2,4) is marked but not drawn
			Assert.False(CanClaimShown());
			screen.NewBall(new STBingoMove(Num(2, 4), 0));
			Tap(2, 4); Tap(2, 4);   // four drawn cells and the wild middle make the line
			Assert.True(CanClaimShown());

			// the middle row is claimed (the server's marks replace ours): it no longer counts,
			// and row 0 still does
			var claimed = new SClaimed { uid = 1, prizesCollectedTotal = 1 };
			int row2 = (1 << 10) | (1 << 11) | (1 << 13) | (1 << 14);
			claimed.marked = claimed.claimed = row2;
			claimed.prizes = new[] { new SClaimed.Prize(PrizeType.horizontal, row2) };
			screen.Claimed(claimed);
			Assert.False(CanClaimShown());
			for (int j = 0; j < 4; j++)
				Tap(0, j);
			Assert.False(CanClaimShown());
			Tap(0, 4);
			Assert.True(CanClaimShown());
		}
	
		/// A false claim puts back the server's marks, says why and locks the claim button for
		/// the penalty's time.
		[Fact]
		public void AFalseClaimRestoresMarksAndLocksClaimingForThePenalty()
		{
			using var e = new Engine(false, Engine.FreePort());
			var screen = StartedScreen(e);
			Tap(1, 1);
			Tap(3, 3);
			screen.FalseClaim(new SFalseClaim { uid = 1, type = FalseClaim.Type.nothingToClaim, marked = 1 << 6, claimed = 0, lockDuration = 400 });
			e.Frames(2);
			string shown = ScreenText.Print();
			Assert.Contains("Claim [button, off]", shown);
			Assert.Contains("message \"" + Env.GetString(BTKeySet.LB_FALSE_CLAIM_NOTHING_TO_CLAIM) + "\"", shown);
			Assert.True(Marked(6));
			Assert.False(Marked(18));
			e.RunUntil(s => s.Contains("Claim [button]") && !s.Contains("Claim [button, off]"), 5);
		}
	}
}
