/*
 * Top bar view for the main screen. Create builds the base top bar, wires the friends button,
 * attaches the cup and dice subheader and sets up its shop buttons from configuration flags.
 * ShowUpdateBalanceAnim counts the shown balance up for a pending amount and then unlocks the
 * player's balance. OnNumOfFriendRequests drives the request badge.
 */
using com.selmeren.client;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.phone.view;
using com.selmeren.util;
using com.selmeren.util.support;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YATopBarView : TopBarView
    {

        /// <summary>
        /// Assigned only in Create, so GetGiftTimer works only for views built through it.
        /// </summary>
        YATopBarSubHeaderView subheader;

        [SerializeField]
        GameObject coinsPlusFX;

        [SerializeField]
        Button friends;

        [SerializeField]
        private GameObject notificationGO;

        [SerializeField]
        private Text notificationText;

        public static YATopBarView Create(YATopBar presenter)
        {
            YATopBarView bar = TopBarView.Create<YATopBarView>(presenter);

            bar.friends.onClick.AddListener(presenter.OnFriendsList);

            bar.subheader = Env.GetPrefab2<YATopBarSubHeaderView>("rd_subheader");
            bar.RectTransform.AddChild(bar.subheader.transform);

            // Each shop button is both hidden and made non-interactive when its flag is false or
            // missing.
            bar.subheader.shopCupsBtn.SetVisible(Env.GetBoolean("ENABLE_CUP_SHOP", false));
            bar.subheader.shopCupsBtn.interactable = Env.GetBoolean("ENABLE_CUP_SHOP", false);
            bar.subheader.shopCupsBtn.SetText(Env.GetString("LB_CUSTOMIZABLES"));
            bar.subheader.shopCupsBtn.onClick.AddListener( presenter.ShopCups );

            bar.subheader.shopDiceBtn.SetVisible(Env.GetBoolean("ENABLE_DICE_SHOP", false));
            bar.subheader.shopDiceBtn.interactable = Env.GetBoolean("ENABLE_DICE_SHOP", false);
            bar.subheader.shopDiceBtn.SetText(Env.GetString("LB_CUSTOMIZABLES_DICE"));
            bar.subheader.shopDiceBtn.onClick.AddListener( presenter.ShopDice );

            bar.subheader.Init();

            return bar;

        }

        public override GameObject GetGiftTimer()
        {
            return subheader.giftTimer;
        }

        public void ShowUpdateBalanceAnim()
        {
            BasicPlayer me = Env.GetMe();
            // -1 means nothing is pending. Both branches end in unlockBalance, so the balance is
            // released whether or not the animation runs.
            if(me.getBalancePending() != -1)
            {
                // After COUNT_UP_ANIM_DELAY_SEC, shows the coins effect and tweens a long value
                // starting from the balance read at that moment, not at the call.
                TweenMax.delayedCall(Env.GetDouble("COUNT_UP_ANIM_DELAY_SEC"), delegate
                {
                    coinsPlusFX.SetActive(true);
                    long initialBalance = me.getBalance();
                    long balanceDif = me.getBalancePending();
                    // Each tween step writes the intermediate value into the Balance label as
                    // money text.
                    TweenMax.AnimValue<long> tweencurBalance =
                    new TweenMax.AnimValue<long>(
                    delegate { return initialBalance; },
                    new DG.Tweening.Core.DOSetter<long>(
                        delegate (long curBalance)
                        {
                            Balance.text = UIUtils.moneyToString(curBalance);
                        }));
                    DG.Tweening.TweenCallback callback = delegate
                    {
                        coinsPlusFX.SetActive(false);
                        Env.GetMe().unlockBalance();
                    };
                    // Passes the pending amount to the tween over COUNT_UP_ANIM_DURATION_SEC; on
                    // completion the tween hides the effect and unlocks the balance.
                    TweenMax.to(tweencurBalance, Env.GetDouble("COUNT_UP_ANIM_DURATION_SEC"), balanceDif, 0, DG.Tweening.Ease.Unset, null, callback);
                });
            }
            else
                Env.GetMe().unlockBalance();
        }
        
        public void OnNumOfFriendRequests(int numOfRequests)
        {
            // The badge shows only for a positive count, while the text is updated even for zero.
            notificationGO.SetActive(numOfRequests > 0);
            notificationText.text = Convert.ToString(numOfRequests);

        }

    }
}
