/*
 * A player's 5×5 bingo card. It holds the dealt numbers and a list of prize masks, one per row,
 * column and diagonal plus full bingo. Cell (i,j) maps to bit i*5+j, and bit 12, the centre, is
 * always left out. canClaim checks whether any unclaimed mask has all its cells both marked and
 * drawn; Claimed removes masks covered by prizes the server grants. The view draws the card and
 * reports the marks; BTGameScreen supplies the drawn balls and shows the can-claim state.
 */
using com.selmeren.bingotournament.client.content.screens.game.view.gamecard;
using com.selmeren.bingotournament.client.data;
using com.selmeren.bingotournament.client.nio.cmd;
using com.selmeren.client;
using com.selmeren.client.content.screens.main.game;
using com.selmeren.util;
using com.selmeren.util.support;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;

namespace com.selmeren.bingotournament.client.content.screens.game
{
    sealed class BTCard : Presenter<BTCardView>
    {

        private const float blinkTime = 0.4f;

        private BTGameScreen gameScreen;

        /// <summary>
        /// Card numbers as [row, column]. The centre stays 0 because Set never writes it.
        /// </summary>
        public byte[,] data;
        /// <summary>
        /// Unclaimed patterns only: 5 rows, 5 columns, 2 diagonals and bingo, 13 at first,
        /// shrinking as prizes are claimed.
        /// </summary>
        private List<PrizeMask> prizeMasks;

        public BTCard(BTGameScreen gameScreen)
        {
            this.gameScreen = gameScreen;
            data = new byte[5, 5];
            prizeMasks = createMasks();
            view = BTCardView.Create(this);
        }

        /// <summary>
        /// Copies the jagged server layout into data and the view, skipping the wild centre.
        /// </summary>
        public void Set(byte[][] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                for (int j = 0; j < data[i].Length; j++)
                {
                    if (i != 2 || j != 2) //central position is wild
                    {
                        this.data[i, j] = data[i][j];
                        view.SetCell(i, j, (this.data[i, j]));
                    }
                }
            }
        }

        public void SetPattern(string pattern)
        {
            view.SetPattern(pattern);
        }

        public void SetMarked(BitArray marked)
        {
            view.SetMarked(marked);
        }

        public void SetClaimed(BitArray claimed)
        {
            view.SetClaimed(claimed);
        }

        public void Reset()
        {
            view.Reset();
        }

        public void ShowFalseClaim(FalseClaim.Type type, int duration)
        {
            view.ShowFalseClaimMessage(type, duration);
        }

        public void ShowClaim(SClaimed.Prize[] prizes)
        {
            view.ShowClaimMessage(prizes);
        }

        public void ShowStartInfo(int time)
        {
            view.ShowStartInfo(time);
        }

        private void setMarks(BitArray marked, BitArray claimed)
        {
            view.SetMarked(marked);
            view.SetClaimed(claimed);
        }

        public BitArray GetMarked()
        {
            return view.GetMarked(); ;
        }

        /// <summary>
        /// Turns a packed int of cells into a 64-bit array; callers use only bits 0 to 24.
        /// </summary>
        public static BitArray UnpackCells(int cells)
        {
            BitArray data = new BitArray(64);
            Utilities.unpack(data, cells);
            return data;
        }

        /// <summary>
        /// After a mark changes, the can-claim highlight is shown or hidden to match canClaim, then
        /// the column hints are refreshed.
        /// </summary>
        public void OnScratch()
        {
            if (canClaim())
            {
                gameScreen.ShowCanClaim(false);
            }
            else
            {
                gameScreen.HideCanClaim();
            }

            CheckUnmarked();
        }

        /// <summary>
        /// Hints show only when the SHOW_GAMECARD_HINTS setting is true; it defaults to false.
        /// </summary>
        public void CheckUnmarked()
        {
            if (Env.GetBoolean(BTKeySet.SHOW_GAMECARD_HINTS, false))
            {
                view.ShowClaimHints(getColumnsWithUnmarkedCells());
            }
        }

        private bool canClaim()
        {
            // A cell counts towards a prize only if it is marked by the player and its number has
            // been drawn, so marking a number that has not been drawn yet does not help.
            BitArray marked = view.GetMarked();
            BitArray balls = new BitArray(25);
            List<byte> k = gameScreen.GetBalls();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (k.Contains(data[i, j]))
                    {
                        balls.Set(i * 5 + j, true);
                    }
                }
            }

            bool can = false;
            BitArray f = new BitArray(25);
            // Each mask is checked on its own: f becomes mask AND marked AND drawn, and the mask
            // is complete when f has as many set cells as the mask. Example: row 2 has cells 10,
            // 11, 13 and 14 (12 is wild), so four marked and drawn cells complete it.
            foreach (var m in prizeMasks)
            {
                f.SetAll(false);
                f.Or(m.mask);
                f.And(marked);
                f.And(balls);

                can |= f.Cardinality() == m.mask.Cardinality();
            }

            return can;
        }

        /// <summary>
        /// Returns 5 bits, one per column. A bit is set when that column has a drawn number the
        /// player has not marked. Example: ball in cell (3,1) unmarked sets bit 1.
        /// </summary>
        private BitArray getColumnsWithUnmarkedCells()
        {
            BitArray marked = view.GetMarked();
            BitArray balls = new BitArray(25);
            List<byte> k = gameScreen.GetBalls();
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (k.Contains(data[i, j]))
                    {
                        balls.Set(i * 5 + j, true);
                    }
                }
            }

            BitArray unmarked = new BitArray(25);
            unmarked.SetAll(false);
            unmarked.Or(marked);
            // After Not, unmarked holds every cell not marked; AND with balls keeps only those
            // whose number was drawn.
            unmarked.Not();
            unmarked.And(balls);

            BitArray columns = new BitArray(5);
            columns.SetAll(false);
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    if (unmarked.Get(i * 5 + j))
                    {
                        columns.Set(j, true);
                    }
                }
            }

            return columns;
        }

        private List<PrizeMask> createMasks()
        {
            var result = new List<PrizeMask>();
            // create horizontal and vertical masks
            for (int row = 0; row < 5; row++)
            {
                BitArray horizontal = new BitArray(25);
                for (int i = row * 5; i < row * 5 + 5; i++)
                {
                    horizontal.Set(i, true);
                }
                // Clearing bit 12 only changes row 2 and column 2; for the others the bit is
                // already false.
                horizontal.Set(12, false);
                result.Add(new PrizeMask(PrizeType.horizontal, horizontal));


                BitArray vertical = new BitArray(25);
                for (int i = 0; i < 5; i++)
                {
                    vertical.Set(row + 5 * i, true);
                }
                vertical.Set(12, false);
                result.Add(new PrizeMask(PrizeType.vertical, vertical));
            }

            // create diagonal masks
            BitArray mainDiagonal = new BitArray(25);
            BitArray secondDiagonal = new BitArray(25);
            for (int x = 0; x < 5; x++)
            {
                // x*6 gives 0, 6, 12, 18, 24 (top-left to bottom-right); (x+1)*4 gives 4, 8, 12,
                // 16, 20 (top-right to bottom-left).
                mainDiagonal.Set(x * 6, true);
                secondDiagonal.Set((x + 1) * 4, true);
            }
            mainDiagonal.Set(12, false);
            secondDiagonal.Set(12, false);

            result.Add(new PrizeMask(PrizeType.diagonalBT, mainDiagonal));
            result.Add(new PrizeMask(PrizeType.diagonalTB, secondDiagonal));

            // create bingo patern
            BitArray bingo = new BitArray(25);
            bingo.SetAll(true);
            bingo.Set(12, false); // central position is wild

            result.Add(new PrizeMask(PrizeType.bingo, bingo));
            return result;
        }

        /// <summary>
        /// Removes every mask whose cells all lie inside a claimed prize's cells, so canClaim no
        /// longer flags patterns already paid. A full bingo claim covers and removes every mask.
        /// Iterating backwards keeps RemoveAt from skipping the entry after a removed one.
        /// </summary>
        public void Claimed(SClaimed.Prize[] prizes)
        {
            foreach (var prize in prizes)
            {
                for (int i = prizeMasks.Count - 1; i >= 0; i--)
                {
                    PrizeMask m = prizeMasks[i];
                    BitArray masked = new BitArray(25);
                    masked.SetAll(false);
                    masked.Or(m.mask);
                    // Only the first 25 of the 64 unpacked bits take part in the comparison.
                    masked.And(GetRange(UnpackCells(prize.mask), 0, masked.Length));

                    if (masked.Cardinality() == m.mask.Cardinality())
                    {
                        prizeMasks.RemoveAt(i);
                    }
                }
            }
        }

        private BitArray GetRange(BitArray array, int from, int to)
        {
            BitArray res = new BitArray(to - from);
            for (int i = from; i < to; i++)
            {
                res.Set(i, array[i]);
            }

            return res;
        }

        public class PrizeMask
        {
            public PrizeType type;
            public BitArray mask;

            public PrizeMask(PrizeType type, BitArray mask)
            {
                this.type = type;
                this.mask = mask;
            }
        }

        /// <summary>
        /// Flashes the can-claim highlight for 0.4 seconds. The DOTween delayed call ignores time
        /// scale, so the flash ends on time even when the game's time scale changes.
        /// </summary>
        public void Blink()
        {
            gameScreen.ShowCanClaim(false);

            DOVirtual.DelayedCall(blinkTime, () =>
            {
                gameScreen.HideCanClaim();
            }, true);
        }
    }
}
