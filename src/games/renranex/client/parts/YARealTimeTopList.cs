/*
 * Keeps a live ranking panel during play. updatePlayer adds the player if they are new and sorts
 * by points, with players who left placed last. checkForUpdate then compares the new order with
 * the last drawn order held in topListUpdated. Rows whose player changed tween out and back in
 * with new data, or pop in if they were hidden; rows that keep the same player refresh in place.
 * init must run first, because it creates both lists and hides every row.
 */
using System.Collections.Generic;
using com.selmeren.client;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using DG.Tweening;
using TMPro;
using UnityEngine;
using Color = UnityEngine.Color;
using UnityEngine.UI;

namespace games.renranex.client.parts
{
    public class YARealTimeTopList : RectTransformPanel
    {
        [SerializeField] 
        private Transform[] proxyList = new Transform[4];
        [SerializeField]
        private Color finishedColor;
        
        private List<YAPlayer> topList;
        private List<YAPlayer> topListUpdated;

        public static YARealTimeTopList Create()
        {
            YARealTimeTopList debugPwsRemote = Env.GetPrefab2("YARealTimeTopList").GetComponent<YARealTimeTopList>();
            debugPwsRemote.SetVisible(false);
            return debugPwsRemote;
        }

        public void init()
        {
            this.SetVisible(true);
            topList = new List<YAPlayer>();
            topListUpdated = new List<YAPlayer>();
            foreach (Transform transform in proxyList)
            {
                transform.SetVisible(false);
            }
        }

        public void updatePlayer(YAPlayer player)
        {
            if (!topList.Contains(player))
            {
                topList.Add(player);
            }

            topList.Sort(compare);
            checkForUpdate();
        }

        private void checkForUpdate()
        {
            for (int i = 0; i < topList.Count; i++)
            {
                // Copied on each pass so the tween callbacks use this row's index rather than the
                // loop variable's final value.
                int num = i;
                // A row counts as changed when no player was drawn there before, or when a
                // different player now holds that rank.
                bool flag = topListUpdated.Count <= i || topList[i] != topListUpdated[i];
                if (topList[i].isLeft())
                {
                    proxyList[i].SetVisible(false);
                }
                else
                {
                    if (flag)
                    {
                        if (proxyList[i].IsVisible())
                        {
                            // Tweens the visible row towards 0 over 0.2 seconds, then in the
                            // completion callback writes the new player's data and tweens it back
                            // towards 1.
                            TweenMax.to((RectTransform)proxyList[i], 0.2,
                                true, null, null, new double?(0.0), 0.0, Ease.Unset, null,
                                () =>
                                {
                                    updateData(proxyList[num], topList[num], num + 1);
                                    TweenMax.to((RectTransform)proxyList[num], 0.2, true,  null, null, new double?(1.0));
                                });
                        }
                        else
                        {
                            // A hidden row starts at zero scale, so it grows in after it has been
                            // filled.
                            proxyList[i].localScale = new Vector3(0.0f, 0.0f, 1f);
                            proxyList[i].SetVisible(true);
                            updateData(proxyList[num], topList[num], num + 1);
                            TweenMax.to((RectTransform)proxyList[num], 0.2, true, new double?(1.0));
                        }
                    }
                    else
                    {
                        // A column count of 3 is the same condition updateData uses to show the
                        // turns badge, so only a visible badge is animated.
                        if (topList[i].getCard().getColCount() == 3)
                        {
                            TweenMax.to(proxyList[i].GetChild<RectTransform>("turns_left"), 0.2,
                                true, null, null, new double?(0.0), 0.0, Ease.Unset, null,
                                () =>
                                {
                                    updateData(proxyList[num], topList[num], num + 1);
                                    TweenMax.to(proxyList[num].GetChild<RectTransform>("turns_left"), 0.2, true,  null, null, new double?(1.0));
                                });
                        }
                        else
                        {
                            updateData(proxyList[i], topList[i], i + 1);
                        }
                    }
                }
            }

            // compare sorts players who left to the end, so trimming the trailing ones removes all
            // of them after their rows were hidden above.
            while (topList != null && topList.Count > 0 && topList[topList.Count - 1] != null && topList[topList.Count - 1].isLeft())
            {
                topList.RemoveAt(topList.Count - 1);
            }

            // Snapshot of the order just drawn, which the next update compares against.
            topListUpdated = new List<YAPlayer>();
            foreach (YAPlayer yaPlayer in topList)
            {
                topListUpdated.Add(yaPlayer);
            }
        }

        private void updateData(Transform proxy, YAPlayer player, int place)
        {
            player.ApplyAvatar(proxy.GetChild<AvatarImageSquare>("avatar_player"));
            proxy.GetChild<MultiImage>("frame_player").SetSpriteIndex(player.getIndex());
            proxy.GetChild<TextMeshProUGUI>("txt_place").text = place.ToString();
            proxy.GetChild<Transform>("turns_left").SetVisible(player.getCard().getColCount() == 3);
            if (player.getCard().getMovesLeft() == YARealTimeResultScreen.TURNS_TO_FINISH)
            {
                proxy.GetChild<TextMeshProUGUI>("turns_left/text_turns_left").text = "-";
            }
            else
            {
                proxy.GetChild<TextMeshProUGUI>("turns_left/text_turns_left").text =
                    "x" + player.getCard().getMovesLeft();
            }
            proxy.GetChild<TextMeshProUGUI>("txt_score").text = player.getCard().getTotalPoints().ToString();
            proxy.GetChild<Image>("icon_checkmark").SetVisible(player.getCard().getMovesLeft() == YARealTimeResultScreen.TURNS_TO_FINISH);
            // A finished player's place and score use finishedColor; all others stay white.
            proxy.GetChild<TextMeshProUGUI>("txt_place").color = player.getCard().getMovesLeft() != 0 ? Color.white : finishedColor;
            proxy.GetChild<TextMeshProUGUI>("txt_score").color = player.getCard().getMovesLeft() != 0 ? Color.white : finishedColor;

        }

        /// <summary>
        /// Returns the 1-based rank, or -1 when the player is not in the list, for example after
        /// being trimmed for leaving.
        /// </summary>
        public int getPlace(YAPlayer player)
        {
            for (int i = 0; i < topList.Count; i++)
            {
                if (player == topList[i])
                {
                    return i + 1;
                }
            }

            return -1;
        }

        /// <summary>
        /// A positive result puts o1 after o2. When both have the same left status, points decide,
        /// highest first: 30 against 50 gives 20, so the 50-point player comes first. If only o1
        /// has left it returns 10 and sorts after; if only o2 has left it returns -10.
        /// </summary>
        public int compare(YAPlayer o1, YAPlayer o2)
        {
            if (o1.isLeft() == o2.isLeft())
            {
                return o2.getCard().getTotalPoints() - o1.getCard().getTotalPoints();
            }
            if (o1.isLeft())
            {
                return 10;
            }
            return o2.isLeft() ? -10 : 0;
        }
    }
}
