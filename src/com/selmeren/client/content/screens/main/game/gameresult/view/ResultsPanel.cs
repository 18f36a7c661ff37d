/*
 * Builds the list of result rows for a finished round and passes vote, animation and view-switch
 * calls on to every row. Create must run before init, because it sets the screen reference and the
 * row list. Each init clears the previous rows and adds a pot panel (non-multi money rounds) or a
 * personal no-winning row (multi rounds where the viewer has no entry). It then sorts the players
 * with the screen's comparer and groups them into single, team or multi rows.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.data;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UIButton = UnityEngine.UI.Button;

namespace com.selmeren.client.content.screens.main.game.gameresult.view
{
    public class ResultsPanel : RectTransformPanel
    {
        /// <summary>
        /// A fixed set of row sizes: the private constructor limits the values to the three static
        /// instances, so they can be compared by reference.
        /// </summary>
        public class EntrySize
        {
            private readonly int height;

            private EntrySize(int height)
            {
                this.height = height;
            }

            public static readonly EntrySize NORMAL = new EntrySize(60);
            public static readonly EntrySize LARGE = new EntrySize(76);
            public static readonly EntrySize EXTRA_LARGE = new EntrySize(118);

            public int getHeight()
            {
                return height;
            }
        }

        [SerializeField]
        RectTransform content;

        GameResultScreen gameResults;
        PersonalEntryNoWinning personalEntryNoWinning;

        /// <summary>
        /// Holds the rows in creation order, which follows the sorted player order.
        /// </summary>
        LinkedList<AbstractEntry> players;

        public static ResultsPanel Create(GameResultScreen gameResults)
        {
            var panel = Env.GetPrefab2<ResultsPanel>("GameResults/ResultsPanel");
            panel.gameResults = gameResults;
            panel.players = new LinkedList<AbstractEntry>();

            return panel;
        }

        public void setVote(string name, bool nextRound)
        {
            foreach (var e in players)
            {
                e.setVote(name, nextRound);
            }
        }

        /// <summary>
        /// Rows under content are destroyed in the loop. The personal no-winning row sits under
        /// this panel's own transform, so it is removed separately.
        /// </summary>
        public void init(SRoundResult m, bool multi)
        {
            // clear container
            foreach (Transform t in content)
            {
                Destroy(t.gameObject);
            }

            players.Clear();
            if (personalEntryNoWinning != null)
            {
                Destroy(personalEntryNoWinning.gameObject);
                personalEntryNoWinning = null;
            }

            // Non-multi rounds get a pot panel only when money is at stake. It is added before any
            // rows, so it comes first in the content area.
            if (!multi)
            {
                if (m.money)
                {
                    var potPanel = PotPanel.Create(m.pot);
                    potPanel.transform.SetParent(content, false);
                }
            }
            else
            {
                // In multi rounds, a viewer without an entry of their own gets a separate large
                // row, parented outside the content list.
                if (!gameResults.hasYourEntry())
                {
                    var personalNoWinningResultEntry = gameResults.getPersonalNoWinningResultEntry();
                    if (personalNoWinningResultEntry != null)
                    {
                        personalEntryNoWinning =
                            PersonalEntryNoWinning.Create(m.money, personalNoWinningResultEntry, gameResults);
                        personalEntryNoWinning.transform.SetParent(transform, false);
                    }
                }
            }

            if (m.players.Count > 0)
            {
                // The sort reorders m.players in place; the grouping below relies on entries with
                // the same place being adjacent.
                m.players.Sort(gameResults.compare);
                createEntries(m, content, multi);
            }
        }

        public void startAnimations(int delay)
        {
            foreach (var e in players)
            {
                e.startAnimations(delay);
            }
        }

        protected void createEntries(SRoundResult m, Transform entriesContainer, bool multi)
        {
            // Multi takes precedence; team rows are chosen only when the local game exists and is
            // a team game.
            if (multi)
            {
                createMultiEntries(m, entriesContainer);
            }
            else if (Env.GetMyGame() != null && Env.GetMyGame().isTeamGame())
            {
                createTeamEntries(m, entriesContainer);
            }
            else
            {
                createSingleEntries(m, entriesContainer);
            }
        }

        protected void createSingleEntries(SRoundResult m, Transform entriesContainer)
        {
            foreach (var e in m.players)
            {
                // Negative places are skipped, and each remaining player becomes its own row.
                if (e.place >= 0)
                {
                    AbstractEntry entry = BasicSingleEntry.Create(m.money, e, gameResults.getPlaceLabel(e), gameResults);
                    addEntry(entry, entriesContainer);
                }
            }
        }

        /// <summary>
        /// Groups consecutive entries that share a place into one team row. For example, places
        /// 1,1,2,2,-1 give rows for [1,1] and [2,2], and the -1 is skipped. Equal places that are
        /// not adjacent would form separate rows.
        /// </summary>
        protected void createTeamEntries(SRoundResult m, Transform entriesJComponent)
        {
            List<SRoundResult.Entry> teamMates = new List<SRoundResult.Entry>();
            foreach (var e in m.players)
            {
                if (e.place >= 0)
                {
                    if (teamMates.IsEmpty() || teamMates.Get(0).place == e.place)
                    {
                        teamMates.Add(e);
                    }
                    else
                    {
                        createTeamEntry(teamMates, m, entriesJComponent);
                        teamMates.Clear();
                        teamMates.Add(e);
                    }
                }
            }

            // Skipped when no entry had a place of zero or more.
            if (!teamMates.IsEmpty())
            {
                createTeamEntry(teamMates, m, entriesJComponent);
            }
        }

        /// <summary>
        /// The first entry's place labels the whole group.
        /// </summary>
        private void createTeamEntry(List<SRoundResult.Entry> entries, SRoundResult m, Transform entriesContainer)
        {
            AbstractEntry entry = BasicTeamEntry.Create(m.money, entries, gameResults.getPlaceLabel(entries.Get(0)),
                gameResults);
            addEntry(entry, entriesContainer);
        }

        /// <summary>
        /// The row is recorded before it is parented, and the later fan-out calls reach rows in the
        /// order they were added.
        /// </summary>
        protected void addEntry(AbstractEntry entry, Transform entriesContainer)
        {
            players.AddLast(entry);
            entry.transform.SetParent(entriesContainer, false);
        }

        /// <summary>
        /// Uses the same grouping as team rows, but each group gets a win-category row whose place
        /// label and icon come from its first entry.
        /// </summary>
        protected void createMultiEntries(SRoundResult m, Transform entriesContainer)
        {
            var sameResultEntries = new List<SRoundResult.Entry>();
            foreach (SRoundResult.Entry e in m.players)
            {
                if (e.place >= 0)
                {
                    if (sameResultEntries.IsEmpty() || sameResultEntries[0].place == e.place)
                    {
                        sameResultEntries.Add(e);
                    }
                    else
                    {
                        createMultiEntry(sameResultEntries, m, entriesContainer);
                        sameResultEntries.Clear();
                        sameResultEntries.Add(e);
                    }
                }
            }

            if (!sameResultEntries.IsEmpty())
            {
                createMultiEntry(sameResultEntries, m, entriesContainer);
            }
        }

        private void createMultiEntry(List<SRoundResult.Entry> entries, SRoundResult m, Transform entriesContainer)
        {
            AbstractEntry entry = BasicWinCategoryEntry.Create(m.money, entries, gameResults.getPlaceLabel(entries[0]),
                gameResults.getPlaceIcon(entries[0]), gameResults);
            addEntry(entry, entriesContainer);
        }

        public void switchPlayerInfo(GameResultScreen.ResultType type)
        {
            foreach (var e in players)
            {
                e.switchPlayerInfo(type);
            }
        }

        /// <summary>
        /// The result is the UIUtils money string with its flag set to false; PotPanel passes 11
        /// for centsSize.
        /// </summary>
        public static string moneyToStringWithSmallCents(long money, int centsSize)
        {
            string moneyString = UIUtils.moneyToString(money, false);
            return moneyString;
        }
    }
}
