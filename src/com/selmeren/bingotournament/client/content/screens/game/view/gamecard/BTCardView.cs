/*
 * Player card view: a flat array of cells in row-major order. The middle cell is skipped by every
 * loop, so it is never initialised, patterned, marked or claimed here. Create links the view to
 * its BTCard presenter and gives every other cell a click handler that reports to it. Marked and
 * claimed bit arrays use the same cell index, and GetMarked turns the cells' Marked flags back
 * into one. The view also shows claim and false-claim messages, the start animation with its
 * countdown, per-column claim hints and an input blocker.
 */
namespace com.selmeren.bingotournament.client.content.screens.game.view.gamecard
{
    using com.selmeren.bingotournament.client.nio.cmd;
    using com.selmeren.client;
    using com.selmeren.client.gui.ugui;
    using com.selmeren.util;
    using System;
    using System.Collections;
    using System.Text;
    using UnityEngine;
    using com.selmeren.bingotournament.client.data;

    internal sealed class BTCardView : RectTransformPanel
    {
        [SerializeField] BTCardCellView[] cells;

        [SerializeField] ClaimMessageView claimMessage;
        [SerializeField] ClaimMessageView startCountDown;

        [SerializeField] FalseClaimDialogView falseClaimDialog;

        [SerializeField]
        Animator startAnim;
        [SerializeField]
        Animator[] claimHint;

        [SerializeField]
        Transform inputBlocker;

        [SerializeField] AnimationClip startAnimationClip;

        BTCard presenter;

        public static BTCardView Create(BTCard presenter)
        {
            var view = Env.GetPrefab2<BTCardView>("Game/gamecard");
            view.init(presenter);
            return view;
        }

        void init(BTCard btCard)
        {
            presenter = btCard;
            for (var i = 0; i < cells.Length; i++)
            {
                var cell = cells[i];
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                cell.Init(btCard);
            }
        }

        public void SetCell(int i, int j, int num)
        {
            // Row width is fixed at 5 here: row 2, column 3 is cell 13.
            cells[i * 5 + j].SetNumber(num);
        }

        public void SetPattern(string pattern)
        {
            // pattern holds one character per cell. '1' marks a pattern cell and any other
            // character does not. Only as many cells as the string is long are changed.
            for (var i = 0; i < pattern.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                var p = pattern[i];
                cells[i].SetPattern(p == '1');
            }
        }

        public void SetClaimed(BitArray claimed)
        {
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                cells[i].SetClaimed(claimed[i]);
            }
        }

        public void SetMarked(BitArray marked)
        {
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }

                cells[i].SetMarked(marked[i]);
            }
        }

        public BitArray GetMarked()
        {
            // Sized from Const.CELL_NUM squared. The middle bit stays false, as does any bit past
            // cells.Length.
            var marked = new BitArray(Const.CELL_NUM * Const.CELL_NUM);
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                marked.Set(i, cells[i].Marked);
            }
            return marked;
        }

        public void Reset()
        {
            for (var i = 0; i < cells.Length; i++)
            {
                if (i == Const.CELL_IN_THE_MIDDLE_INDEX)
                {
                    continue;
                }
                var cell = cells[i];
                cell.SetNumber(0);
                cell.SetPattern(false);
                cell.SetMarked(false);
                cell.SetClaimed(false);
            }
            claimMessage.SetVisible(false);
            falseClaimDialog.SetVisible(false);
            startCountDown.SetVisible(false);
        }

        public void ShowFalseClaimMessage(FalseClaim.Type type, int duration)
        {
            // nothingToClaim shows only a short message for the configured display time. Every
            // other type opens the dialog for the given duration.
            if (type == FalseClaim.Type.nothingToClaim)
            {
                claimMessage.Show(
                    Env.GetString(BTKeySet.LB_FALSE_CLAIM_NOTHING_TO_CLAIM),
                    Env.GetInt(BTKeySet.CLAIMED_MESSAGE_DISPLAY_TIME_MS),
                    false);
            }
            else
            {
                falseClaimDialog.Show(type, duration);
            }
        }

        public void ShowClaimMessage(SClaimed.Prize[] prizes)
        {
            var sb = new StringBuilder();
            // One line per prize, named by prize type, followed by the claimed label.
            foreach (var x in prizes)
            {
                sb.Append(Env.GetString(BTKeySet.PRIZE_TYPE_NAMES[(int)x.type]));
                sb.Append('\n');
            }
            sb.Append(Env.GetString(BTKeySet.LB_CLAIMED));

            claimMessage.Show(
                sb.ToString(),
                Env.GetInt(BTKeySet.CLAIMED_MESSAGE_DISPLAY_TIME_MS),
                false);
        }

        public void ShowStartInfo(int time)
        {
            startAnim.enabled = true;
            startAnim.SetTrigger("start");

            // Input stays blocked for the full start time in milliseconds. When it ends, the
            // animator is switched off and every mark is cleared, dropping any marks made before
            // the start.
            BlockInput(true);
            com.selmeren.util.support.TweenMax.delayedCall(time / 1000f, () =>
            {
                BlockInput(false);
                startAnim.enabled = false;
                var a = new BitArray(Const.CELL_NUM * Const.CELL_NUM);
                a.SetAll(false);
                SetMarked(a);
            });

            // If no clip is set, an animation length of 3 seconds is assumed.
            float animationLength = startAnimationClip == null ? 3f : startAnimationClip.length;
            com.selmeren.util.support.TweenMax.delayedCall(animationLength, () =>
            {
                // The countdown covers what remains after the animation, with the animation
                // rounded up to whole seconds: time 5000 with a 2.4 s clip gives 5000 − 3000 =
                // 2000 ms.
                showStartTimer(time - ((int)Math.Ceiling(animationLength) * 1000));
            });
        }

        void showStartTimer(int time)
        {
            startCountDown.Show(
                    Env.GetString(BTKeySet.LB_START),
                    time,
                    false);
        }

        public void ShowClaimHints(BitArray columns)
        {
            // One animator per column bit, so claimHint needs at least columns.Count entries.
            for (var i = 0; i < columns.Count; i++)
            {
                claimHint[i].SetBool("hint", columns.Get(i));
            }
        }

        public void Blink()
        {
            presenter.Blink();
        }

        public void BlockInput(bool block)
        {
            inputBlocker.SetVisible(block);
        }
    }
}
