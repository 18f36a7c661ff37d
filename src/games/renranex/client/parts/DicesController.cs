using System.Collections;
using System.Collections.Generic;
using System.Linq;
using games.renranex.client.engine;
using games.renranex.client.hybrid;
using games.renranex.common;
using UnityEngine;

namespace games.renranex.client.parts
{
    /// <summary>
    /// Drives the five dice on the table. A roll first only stores the server's faces; the dice
    /// land when the cup animation ends (rollAction), and after they have settled the engine and
    /// the panel take over again. Holds move a die into the hold panel and back.
    /// </summary>
    public class DicesController : MonoBehaviour
    {
        /// <summary>
        /// Time the dice take to land, the same as a die's own move.
        /// </summary>
        private const float LAND_TIME = 0.3f;

        /// <summary>
        /// Bounds of the table area free dice lie in, in the dice's local space.
        /// </summary>
        [SerializeField]
        private int gameSpaceX0 = -250;
        [SerializeField]
        private int gameSpaceX1 = 250;
        [SerializeField]
        private int gameSpaceY0 = -300;
        [SerializeField]
        private int gameSpaceY1 = -100;

        public IYAGamePanel GamePanel { get; set; }
        public YAEngine Engine { get; set; }
        public GameObject Cubes { get; set; }
        public YAHoldPanel yaHoldPanel { get; set; }

        /// <summary>
        /// Set by the portrait panel, whose hold cells belong one to each die.
        /// </summary>
        public bool isHybridRD { get; set; }

        private readonly List<Dice> dices = new List<Dice>();

        /// <summary>
        /// Dice whose new face came with the last roll and that have not landed yet.
        /// </summary>
        private readonly List<Dice> pending = new List<Dice>();

        public List<Dice> Dices
        {
            get { return dices; }
        }

        /// <summary>
        /// Needs Cubes: the dice are its children Dice1 to Dice5, and die i gets ID i.
        /// </summary>
        public void Init()
        {
            dices.Clear();
            for (int i = 0; i < YAProtocol.DICE_COUNT; i++)
            {
                Dice die = Cubes.transform.Find("Dice" + (i + 1)).GetComponent<Dice>();
                die.ID = i;
                die.dicesController = this;
                dices.Add(die);
            }
            ClearGameSpace();
        }

        public int GetGameSpaceX0()
        {
            return gameSpaceX0;
        }

        public int GetGameSpaceX1()
        {
            return gameSpaceX1;
        }

        public int GetGameSpaceY0()
        {
            return gameSpaceY0;
        }

        public int GetGameSpaceY1()
        {
            return gameSpaceY1;
        }

        public void setDiceSkin(int diceId)
        {
            foreach (Dice die in dices)
            {
                die.SetDiceSkin(diceId);
            }
        }

        /// <summary>
        /// Empties the table and the hold panel: every die is released, loses its face and is
        /// parked out of sight.
        /// </summary>
        public void ClearGameSpace()
        {
            StopAllCoroutines();
            pending.Clear();
            foreach (Dice die in dices)
            {
                if (die.IsHold)
                {
                    yaHoldPanel.SetFreeCell(die.CellIndex);
                    die.IsHold = false;
                }
                die.WinNum = 0;
                die.Hide();
            }
        }

        public void hideDice()
        {
            foreach (Dice die in dices)
            {
                die.Hide();
            }
        }

        /// <summary>
        /// With complete set, dice of a roll that have not landed yet land at once; otherwise the
        /// landing is dropped.
        /// </summary>
        public void ForceCompleteAnimation(bool complete)
        {
            if (pending.Count == 0)
            {
                return;
            }
            if (complete)
            {
                land();
            }
            else
            {
                pending.Clear();
            }
        }

        public int getDieValue(int index)
        {
            return dices[index].WinNum;
        }

        public int getHoldedValueCount(int value)
        {
            return dices.Count(die => die.IsHold && die.WinNum == value);
        }

        public bool isAllDiceHolded()
        {
            return dices.All(die => die.IsHold);
        }

        /// <summary>
        /// Stores the faces of a roll; a face of 0 or less keeps the die where it is (a held die)
        /// and stores the 0, so getHoldedValueCount counts only dice held since this throw. The
        /// dice land in rollAction.
        /// </summary>
        public void roll(YAPlayer pl, int[] values, bool usePerkDiceHelper, bool isMyPlayer)
        {
            List<Dice> rolled = new List<Dice>();
            for (int i = 0; i < dices.Count; i++)
            {
                Dice die = dices[i];
                die.WinNum = values[i];
                if (values[i] > 0)
                {
                    // Hiding drops any landing still pending, so the new roll is listed after.
                    die.Hide();
                    rolled.Add(die);
                }
            }
            pending.Clear();
            pending.AddRange(rolled);
        }

        /// <summary>
        /// The cup has been emptied: the rolled dice land on the table and, once they have
        /// settled, the engine shows the card's new options.
        /// </summary>
        public void rollAction()
        {
            land();
            StartCoroutine(afterLanding());
        }

        private void land()
        {
            foreach (Dice die in pending)
            {
                die.ResetRotation();
                die.UpdateRotationByWinNum();
                die.MoveOnField();
            }
            pending.Clear();
        }

        private IEnumerator afterLanding()
        {
            yield return new WaitForSeconds(LAND_TIME);
            Engine.postRollActions();
            if (isHybridRD && GamePanel is YAGamePanelPortrait)
            {
                ((YAGamePanelPortrait)GamePanel).postRollAction();
            }
        }

        /// <summary>
        /// The hold panel picks the cell itself, so boxIndex is not needed here.
        /// </summary>
        public void hold(int dieIndex, int boxIndex)
        {
            Dice die = dices[dieIndex];
            if (!die.IsHold)
            {
                die.Hold();
            }
        }

        public void unhold(int dieIndex, bool usePerkDiceHelper, bool isMyPlayer)
        {
            Dice die = dices[dieIndex];
            if (die.IsHold)
            {
                die.UnHold();
                if (usePerkDiceHelper && isMyPlayer)
                {
                    sortFreeDice();
                }
            }
        }

        /// <summary>
        /// In the portrait panel a released die goes back to its own place below the hold cells.
        /// </summary>
        public void unhold(int dieIndex, YAHybridHoldPanel holdPanel)
        {
            Dice die = dices[dieIndex];
            if (die.IsHold)
            {
                die.UnHold(holdPanel.getPredefinePositionByIndex(dieIndex));
            }
        }

        /// <summary>
        /// Restores the dice of a turn in progress: held dice go straight to their cells and the
        /// others lie on the table; a face of 0 or less means the die has not been rolled.
        /// </summary>
        public void initDies(YAPlayer pl, int[] values, bool[] hold, bool usePerkDiceHelper, bool myPlayer)
        {
            ClearGameSpace();
            for (int i = 0; i < dices.Count; i++)
            {
                Dice die = dices[i];
                if (values[i] <= 0)
                {
                    continue;
                }
                die.WinNum = values[i];
                die.ResetRotation();
                die.UpdateRotationByWinNum();
                if (hold[i])
                {
                    die.InstantHold();
                }
                else
                {
                    die.MoveOnField();
                }
            }
            if (usePerkDiceHelper && myPlayer)
            {
                sortFreeDice();
            }
        }

        /// <summary>
        /// The dice sorter perk: after a roll the dice on the table are laid out in a row by face.
        /// </summary>
        public void activateDiceHelper(YAPlayer pl, bool reinitDice, bool isMyPlayer)
        {
            if (reinitDice && isMyPlayer)
            {
                sortFreeDice();
            }
        }

        private void sortFreeDice()
        {
            List<Dice> free = dices.Where(die => !die.IsHold && die.WinNum > 0).OrderBy(die => die.WinNum).ToList();
            float step = (gameSpaceX1 - gameSpaceX0) / (float)(dices.Count + 1);
            float y = (gameSpaceY0 + gameSpaceY1) / 2f;
            for (int i = 0; i < free.Count; i++)
            {
                Vector3 pos = free[i].Location;
                pos.x = gameSpaceX0 + step * (i + 1);
                pos.y = y;
                free[i].RunDiceHelperAnimation(pos);
            }
        }
    }
}
