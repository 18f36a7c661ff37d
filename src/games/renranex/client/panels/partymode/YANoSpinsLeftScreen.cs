/*
 * Fills a leaderboard screen with up to fifteen ranked rows from a top-list message, adding an
 * avatar and a status for the first three. When the local player appears in the list, their name,
 * score and place are mirrored into separate labels. Timer calls pass straight through to the
 * YANoSpinTimer: setTime gives the total, startTimer starts it, and setCurrentTime adjusts it
 * later. Show, Hide and isVisible all work on this object's own active flag.
 */
using System;
using games.renranex.common.cmd;
using com.selmeren.client;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.sound;
using com.selmeren.util;
using UnityEngine;
using TMPro;

namespace games.renranex.client.panels.partymode
{
    public class YANoSpinsLeftScreen : MonoBehaviour
    {
        [SerializeField] TextMeshProUGUI myName;
        [SerializeField] TextMeshProUGUI myScore;
        [SerializeField] TextMeshProUGUI myPlace;
        [SerializeField] TextMeshProUGUI gsid;
        [SerializeField] YANoSpinTimer timer;
        [SerializeField] TextMeshProUGUI[] names = new TextMeshProUGUI[N];
        [SerializeField] TextMeshProUGUI[] scores = new TextMeshProUGUI[N];
        [SerializeField] TextMeshProUGUI[] throws = new TextMeshProUGUI[N];
        [SerializeField] TextMeshProUGUI[] status = new TextMeshProUGUI[N_TOP];
        [SerializeField] AvatarImageSquare[] avatars = new AvatarImageSquare[N_TOP];
        /// <summary>
        /// Only the top three rows have avatar and status widgets, while all fifteen rows have
        /// name, score and throw labels, so the serialized arrays must hold at least these many
        /// entries.
        /// </summary>
        static readonly int N_TOP = 3;
        static readonly int N = 15;

        public void setTop13(SYATop13Msg m)
        {
            // Stops at the shorter of the message's records and the fifteen rows, so rows past the
            // message's length keep whatever they showed before.
            for (int i = 0; i < m.records.Length && i < N; i++)
            {
                if (m.records[i] != null)
                {
                    if (i < N_TOP)
                    {
                        avatars[i].gameObject.SetActive(true);
                        status[i].gameObject.SetActive(true);
                        // Looks the player up by name. When none is found, the status is blanked
                        // but the avatar keeps its previous image.
                        BasicPlayer pl = Env.GetPlayer(m.records[i].name);
                        if (pl != null)
                        {
                            pl.ApplyAvatar(avatars[i]);
                            BasicPlayer.setStatusMsg(pl, status[i]);
                        }
                        else
                        {
                            status[i].text = String.Empty;
                        }
                    }
                    names[i].text = m.records[i].name;
                    scores[i].text = Convert.ToString(m.records[i].score);
                    // Shows 13 minus the move count followed by an x, so a moveCount of 4 displays
                    // as 9x.
                    throws[i].text = Convert.ToString(13 - m.records[i].moveCount) + "x";
                    // Matches the local player by name; their place is the row index plus one, so
                    // row 0 is place 1.
                    if (m.records[i].name.Equals(Env.GetMe().getName()))
                    {
                        myScore.text = Convert.ToString(m.records[i].score);
                        myPlace.text = Convert.ToString(i + 1);
                        myName.text = m.records[i].name;
                    }
                }
                else
                {
                    if (i < N_TOP)
                    {
                        avatars[i].gameObject.SetActive(false);
                        status[i].gameObject.SetActive(false);
                    }
                    names[i].text = "-";
                    scores[i].text = "-";
                    throws[i].text = "ax";
                }

            }
        }

        public void setMyPlace(int place)
        {
            myPlace.text = Convert.ToString(place);
        }
        public void setMyScore(int score)
        {
            myScore.text = Convert.ToString(score);
        }

        public void setTime(long roundTime)
        {
            timer.setTotalTime(roundTime);
        }
        public void startTimer()
        {
            timer.start();
        }
        public void setCurrentTime(long roundTime)
        {
            timer.setCurrentTime(roundTime);
        }

        public void setGsid(string gsid)
        {
            this.gsid.text = gsid;
        }



        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public bool isVisible()
        {
            return gameObject.activeSelf;
        }
    }
}
