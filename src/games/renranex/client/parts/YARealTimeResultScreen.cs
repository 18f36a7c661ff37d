/*
 * Builds the score board. Init hides every frame and its check icon, collects the players into a
 * list, fills each player's frame by index and wires up the lobby button. updatePlayer refreshes
 * one player's frame, re-sorts all players by points, and reorders the frames and their position
 * numbers. The screen becomes visible once the local player has no moves left; onRoundFinished
 * hides it, synch shows a countdown, and the button sends the leave-game message.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.parts
{
    public class YARealTimeResultScreen : RectTransformPanel
    {
        /// <summary>
        /// The moves-left value that counts as finished; it is compared against getMovesLeft here
        /// and in the top list.
        /// </summary>
        public const int TURNS_TO_FINISH = 0;
        
        [SerializeField] 
        private TextMeshProUGUI waitingOtherLabel;
        [SerializeField] 
        private Text timerLabel;
        [SerializeField] 
        private TextMeshProUGUI title;
        [SerializeField] 
        private Button buttonLobby;

        [SerializeField]
        private List<Transform> frames = new List<Transform>();
        private List<YAPlayer> players;

        public static YARealTimeResultScreen Create()
        {
            return Env.GetPrefab2("YARealTimeResultScreen").GetComponent<YARealTimeResultScreen>();
        }

        public void Init(Dictionary<int, YAPlayer> playerHash)
        {
            // Frames are picked by player index, so frames must have more entries than the highest
            // player index.
            for (int i = 0; i < frames.Count; i++)
            {
                frames[i].SetVisible(false);
                frames[i].GetChild<Image>("iconCheck").SetVisible(false);
            }

            players = new List<YAPlayer>();
            foreach (YAPlayer player in playerHash.Values)
            {
                players.Add(player);
                // Called as each player is added, so the sort inside updatePlayer only ranks the
                // players added so far.
                updatePlayer(player);

                player.ApplyAvatar(frames[player.getIndex()].GetChild<AvatarImageSquare>("avatarContainer"));
            }

            title.text = Env.GetString("LB_SCORES");
            buttonLobby.GetChild<TextMeshProUGUI>("label").text = Env.GetString(DefaultKeySet.LB_TO_LOBBY);
            buttonLobby.onClick.AddListener(buttonPressed);

            waitingOtherLabel.text = Env.GetString("LB_WAITING_FOR_OTHER_PLAYERS"); 
        }

        public void updatePlayer(YAPlayer player)
        {
            Transform frame = frames[player.getIndex()];
            // A player who left has their frame hidden but stays in the sorted list.
            if (player.isLeft())
            {
                frame.SetVisible(false);
            }
            else
            {
                updateValues(frame, player);
                
                frame.SetVisible(true);
            }

            players.Sort(compare);
            for (int i = 0; i < players.Count; i++)
            {
                if (players[i] != null)
                {
                    // Places the ranked frames two sibling slots apart: ranks 0, 1 and 2 get
                    // sibling indices 0, 2 and 4.
                    frames[players[i].getIndex()].SetSiblingIndex(i*2);
                    frames[players[i].getIndex()].GetChild<TextMeshProUGUI>("positionLabel").text = (i+1).ToString();
                }
            }

            // Only the local player's own finish opens the screen; updates for other players just
            // refresh their frames.
            if (player == Env.GetMe() && player.getCard().getMovesLeft() == TURNS_TO_FINISH)
            {
                this.SetVisible(true);
            }
        }

        public void onRoundFinished()
        {
            this.SetVisible(false);
        }

        public void synch(int sec)
        {
            timerLabel.text = AlarmClock.FormatTime(sec);
        }

        public void buttonPressed()
        {
            Env.GetClient().addMsg(Protocol.MC_LEAVE_GAME);
        }

        
        private void updateValues(Transform frame, YAPlayer player)
        {
            frame.GetChild<TextMeshProUGUI>("scoreLabel").text = player.getCard().getTotalPoints().ToString();
            frame.GetChild<TextMeshProUGUI>("nameLabel").text = player.getName();
            if (player.getCard().getMovesLeft() == TURNS_TO_FINISH)
            {
                frame.GetChild<TextMeshProUGUI>("turnsLabel").text = Env.GetString("LB_FINISHED");
                frame.GetChild<TextMeshProUGUI>("turnsLabel").color = Color.gray;
            }
            else
            {
                frame.GetChild<TextMeshProUGUI>("turnsLabel").text = Env.GetString("LB_TURNS") + player.getCard().getMovesLeft();
                frame.GetChild<TextMeshProUGUI>("turnsLabel").color = Color.white;
            }

            // The isFinished check makes finish and the check icon happen once per player, on the
            // first update with no moves left.
            if (player.getCard().getMovesLeft() == TURNS_TO_FINISH && player.isFinished() == false)
            {
                player.finish();
                frame.GetChild<Image>("iconCheck").SetVisible(true);
            }
        }

        /// <summary>
        /// Sorts by total points, highest first, with ties broken by ordinal name order. For
        /// example, 50 points ranks before 40, and on equal scores "Ann" comes before "Bob".
        /// </summary>
        private int compare(YAPlayer p1, YAPlayer p2)
        {
            if (p1.getCard().getTotalPoints() == p2.getCard().getTotalPoints())
            {
                return string.CompareOrdinal(p1.getName(), p2.getName());
            }
            return p1.getCard().getTotalPoints() > p2.getCard().getTotalPoints() ? -1 : 1;
        }
    }
}
