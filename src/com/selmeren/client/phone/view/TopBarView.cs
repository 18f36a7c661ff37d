/*
 * Top bar drawn over the main canvas with the avatar, level, experience, balance and buttons for
 * settings, chat, buying coins, home and a sale offer. Create wires the buttons to the presenter,
 * and the home and sale buttons are optional in the prefab and start hidden. SetIngame switches
 * chat and home visibility and the canvas draw order between in-game and out-of-game. The home
 * button only appears there if ShowHomeBtn(true) was called first. Hide also hides the home
 * button, so a later Show brings the bar back without it.
 */
using com.selmeren.client;
using com.selmeren.client.data.player;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using com.selmeren.client.data;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.gui;

namespace com.selmeren.client.phone.view
{
    public class TopBarView : RectTransformPanel
    {
        [SerializeField]
        AvatarImageSquare avatar;

        [SerializeField]
        Image avatarBg;

        [SerializeField]
        TextMeshProUGUI balance;

        [SerializeField]
        TextMeshProUGUI level;

        [SerializeField]
        Slider experience;

        [SerializeField]
        Button settings;

        [SerializeField]
        protected Button chat;

        [SerializeField]
        Button buyCoins, homeBtn;

        [SerializeField]
        GameObject saleBtn;

        [SerializeField]
        GameObject timedGift;

        private bool showHomeBtn;

        /// <summary>
        /// Loads the bar, puts it at the top of the main canvas and wires its buttons to the
        /// presenter. The back key on the bar asks whether to close the app.
        /// </summary>
        public static T Create<T>(TopBar presenter) where T : TopBarView
        {
            T view = Env.GetPrefab2<T>("TopBar");
            // Anchored to the top edge and stretched across the full width.
            Env.GetMainCanvasRectTransform().AddChildAndReset(view.RectTransform, AnchorVertical.Top, AnchorHorizontal.Stretch);
            view.settings.onClick.AddListener(presenter.ShowSettings);
            view.settings.AddBackHotKeyToButton(false, gui.unity.KeyBinder.ExecuteSetting.CLIENT, ConfirmCloseApp<T>);
            view.chat.onClick.AddListener(presenter.ShowChat);
            view.buyCoins.onClick.AddListener(presenter.ShowWalletDialog);
            if (view.homeBtn != null)
            {
                view.homeBtn.onClick.AddListener(presenter.LeaveRoom);
                view.homeBtn.SetVisible(false);
            }
            if (view.saleBtn != null)
            {
                // The sale object may lack a Button, but it is still hidden below.
                Button sale = view.saleBtn.GetComponent<Button>();
                if (sale != null)
                {
                    sale.onClick.AddListener(presenter.ShowWalletDialog);
                }
                view.saleBtn.SetVisible(false);
            }
            // The dispatcher is added if missing so that clicks on the avatar image reach the
            // presenter.
            view.avatar.gameObject.GetOrAddComponent<gui.scripts.PointerClickDispatcher>().OnClick += data => presenter.ShowMyProfile();
            return view;
        }

        /// <summary>
        /// Exposes the label so other code can update the shown balance without a full
        /// SetPlayerInfo.
        /// </summary>
        public TextMeshProUGUI Balance
        {
            get { return this.balance; }
        }

        public void SetPlayerInfo(BasicPlayer p)
        {
            p.ApplyAvatar(this.avatar);
            // The percent is divided by 100, e.g. 45 becomes 0.45.
            this.experience.value = p.getPercentToNextLevel() / 100f;
            this.balance.text = UIUtils.moneyToString(p.getBalance(), false);
            this.level.text = Convert.ToString(p.getLevel());
        }
        
        public virtual void SetIngame(bool ingame)
        {
            this.chat.SetVisible(ingame);
            if (showHomeBtn && homeBtn != null) homeBtn.SetVisible(ingame);

            // Out of game the bar uses order 2001 and in game 1000, so outside a game it draws
            // above more of the UI.
            GetComponent<Canvas>().sortingOrder = !ingame ? 2001 : 1000;
        }

        public void Show()
        {
            RectTransform.SetVisible(true);
        }

        public void Hide()
        {
            if (homeBtn != null) homeBtn.SetVisible(false);
            RectTransform.SetVisible(false);
        }

        public virtual GameObject GetGiftTimer()
        {
            return timedGift;
        }

        public void ShowHomeBtn(bool show)
        {
            // Only records the choice; the button's visibility changes at the next SetIngame.
            this.showHomeBtn = show;
        }

        public void ShowSaleButton(bool show)
        {
            if (saleBtn != null) saleBtn.SetVisible(show);
        }

        static void ConfirmCloseApp<T>() where T : TopBarView
        {
            // Asks only on the home lobby screen or the landing screen; on any other screen this
            // handler does nothing.
            if (Env.GetClient().contentPane.isScreenVisible(LobbyScreenType.HOME) || Env.GetClient().contentPane.IsLandingScreenVisible())
            {
                // Offers OK and No buttons together with the close-app protocol message.
                OverlayPanel overlayPanel = new OverlayPanel(Env.GetString(DefaultKeySet.LB_CLOSE),
                                                      Env.GetString(DefaultKeySet.LB_CONFIRM_CLOSE_APP),
                                                      new string[]
                                                      { Env.GetString(DefaultKeySet.LB_OK), Env.GetString(DefaultKeySet.LB_NO) },
                                                      new com.selmeren.nio.Msg[]
                                                      { com.selmeren.client.nio.Protocol.MUI_CLOSE_APP }, 310, new int[] {1,0}, null);

                overlayPanel.showPanel(false);
            }
        }
    }
}
