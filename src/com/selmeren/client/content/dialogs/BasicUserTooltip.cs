/*
 * Presenter for the user tooltip of one player. setItem chooses the player and moves the change
 * listener to it, and itemChanged from the local player or the current one redraws through
 * showStats. Each action first checks for a current player, then either queues a client message
 * for buddy, ignore, join, spectate or invite, or opens chat, statistics or the savings wallet.
 * Buddy state comes from Env's buddy list, and ignore state comes from the player.
 */
using System.Collections.Generic;
using com.selmeren.client.content.dialogs.view;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.player;
using com.selmeren.client.data.tracking;
using com.selmeren.client.nio;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.phone;
using com.selmeren.nio;
using com.selmeren.util;
using Item = com.selmeren.client.data.list.Item;

namespace com.selmeren.client.content.dialogs
{
    public class BasicUserTooltip : SimplePresenter<IBasicUserTooltipView>, com.selmeren.client.data.list.ItemListener
    {
        private BasicPlayer current;

        public BasicPlayer Current
        {
            get { return current; }
        }

        /// <summary>
        /// Created by the first ShowSavingWalletDialog and reused; balance updates reach it only
        /// while it is showing.
        /// </summary>
        SavingWalletDialog savingWalletDialog;

        private readonly Dictionary<string, int> statKeys = new Dictionary<string, int>();

        /// <summary>
        /// Listens to the local player so that changes to it also refresh the tooltip.
        /// </summary>
        public BasicUserTooltip()
        {
            Env.GetMe().addListener(this);
        }

        protected override IBasicUserTooltipView CreateView()
        {
            return BasicUserTooltipViewPhone.Create(this);
        }

        /// <summary>
        /// Pairs labels with values by position. Arrays of different lengths leave the map empty,
        /// and a repeated label makes Dictionary.Add throw.
        /// </summary>
        public void setStatKeys(string[] statLabelKeys, int[] statValueKeys)
        {
            statKeys.Clear();
            if (statLabelKeys.Length == statValueKeys.Length)
            {
                for (int i = 0; i < statLabelKeys.Length; i++)
                {
                    statKeys.Add(statLabelKeys[i], statValueKeys[i]);
                }
            }
        }

        public Dictionary<string, int> getStatKeys()
        {
            return statKeys;
        }

        /// <summary>
        /// Passing the same player again returns false and does nothing; otherwise the listener
        /// moves to the new player and the stats are redrawn. Passing null only detaches, since
        /// showStats skips a null player.
        /// </summary>
        public bool setItem(BasicPlayer player)
        {
            if (current != player)
            {
                if (current != null)
                {
                    current.removeListener(this);
                }

                current = player;

                if (current != null)
                {
                    current.addListener(this);
                }

                showStats();
                return true;
            }

            return false;
        }

        public void itemChanged(Item item)
        {
            showStats();
        }
        
        /// <summary>
        /// Also true when no player is set, so ToggleBuddy then goes to AddBuddy, which does
        /// nothing without a player.
        /// </summary>
        public bool IsCurrentBuddyNull()
        {
            return current == null || Env.GetBuddy(current.getId()) == null;
        }

        public bool IsIgnoring()
        {
            // Reports ignoring when no player is set, which sends ToggleIgnore to Unignore and its
            // null check.
            return current == null || current.isIgnoring(27);
        }

        private void showStats()
        {
            if (current != null)
            {
                // The balance flag needs money mode, a non-buddy, and either a nonzero balance or
                // presence in the player list; the last argument marks the local player.
                View.SetPlayerInfo(current, Env.GetBoolean(DefaultKeySet.MODE_MONEY, false) && !current.isBuddy() 
                    && (current.getBalance() != 0 || Env.GetPlayer(current.getId()) != null), current == Env.GetMe());

                if (current == Env.GetMe())
                {
                    View.HideAllButtons(); 
                }
                else
                {
                    if (IsCurrentBuddyNull())
                    {
                        View.SetBuddyInfo(true, false);
                    }
                    else if ((Env.GetBuddy(current.getId()).getBuddyAttributes() & 0xFFFF) == 1)
                    {
                        View.SetBuddyInfo(false, true);
                    }
                    else
                    {
                        View.SetBuddyInfo(false, false);
                    }

                    View.SetIgnoreInfo(IsIgnoring());


                    BasicGame g = Env.GetGame(current.getGameId());
                    // The game buttons are picked in priority order, so at most one is true:
                    // invite first, then spectate if the game exists and allows snooping, then
                    // join if it allows joining.
                    bool membershipGame = current.isInviteAllowed();
                    bool spectateMembershipGame = !membershipGame &&  g != null && g.isSnoopAllowed();
                    bool joinGame = !membershipGame && !spectateMembershipGame && g != null && g.isJoinAllowed();
                    View.ShowGameButtons(membershipGame, spectateMembershipGame, joinGame);


                    // This equals membershipGame || spectateMembershipGame || joinGame, so VIP
                    // status shows whenever a game button does.
                    bool showVipStatus = (membershipGame || spectateMembershipGame) ? true : joinGame;
                    View.SetVipInfo(current, current.isSVip() || current.isAdmin(), current.isVip() , showVipStatus);
                }
            }
        }

        public void SetSavingsBalance(long value)
        {
            View.SetSavingsBalance(value);
            if (savingWalletDialog != null && savingWalletDialog.IsShowing())
            {
                savingWalletDialog.SetSavingsBalance(value);
            }
        }

        public void show()
        {
            // The balance request is only queued here, and the stats are redrawn before showing so
            // the tooltip reflects current data.
            Env.GetClient().addMsg(Protocol.MC_REQ_BANK_BALANCE);
            showStats();
            GetView<BasicUserTooltipViewPhone>().SetChatButtonVisible(!Env.GetClient().contentPane.IsLandingScreenVisible());
            View.Show();
        }

        public bool isShowing()
        {
            return View.IsShowing();
        }

        public void hide()
        {
            View.Hide();
        }

        public void PlayerRemovedNotify(BasicPlayer player)
        {
            // This only hides the view; current still points at the removed player.
            if (current == player)
            {
                View.Hide();
            }
        }

        /// <summary>
        /// Unlike showStats, this hides the tooltip and opens the statistics screen for the current
        /// player.
        /// </summary>
        public void ShowStats()
        {
            if (current != null)
            {
                View.Hide();
                Env.GetClient().contentPane.showStatistics(current);
            }
        }

        public void StartChat()
        {
            if (current != null)
            {
                // The glass pane is cleared before the channel opens. Portrait mode on the home
                // screen uses the chat panel; every other case uses the phone content pane's chat.
                Env.GetGlassPane().removeAll();
                Env.GetChat().openPrivatChannel(current.getName());

                if (Env.GetClient().IsPortrait && Env.GetClient().contentPane.isScreenVisible(LobbyScreenType.HOME))
                    Env.GetClient().contentPane.ShowChatPanel();
                else
                    Env.GetClient().GetContentPane<ContentPanePhone>().ShowChat();
            }
        }

        public void ToggleBuddy()
        {
            if (IsCurrentBuddyNull())
            {
                AddBuddy();
            }
            else
            {
                RemoveBuddy();
            }
        }

        public void AddBuddy()
        {
            if (current != null)
            {
                // Adding sends the player's name, while RemoveBuddy sends the id.
                Env.GetClient().addMsg(new Msg.Str(356, current.Name));
            }
        }

        public void RemoveBuddy()
        {
            if (current != null)
            {
                Env.GetClient().addMsg(new Msg.Int(352, current.getId()));
            }
        }

        public void ToggleIgnore()
        {
            if (IsIgnoring())
            {
                Unignore();
            }
            else
            {
                Ignore();
            }
        }

        public void Ignore()
        {
            if (current != null)
            {
                // Ignore and Unignore send the same value with opposite signs, and it is the same
                // value IsIgnoring checks; only ignoring is tracked.
                Env.GetClient().addMsg(new CIgnore(current.getId(), current.Name, 27));
                Tracker.ignore();
            }
        }

        public void Unignore()
        {
            if (current != null)
            {
                Env.GetClient().addMsg(new CIgnore(current.getId(), current.Name, -27));
            }
        }

        public void JoinGame()
        {
            if (current != null)
            {
                View.Hide();
                // The join message is queued before the game lookup, so it is sent even when
                // tracking is skipped.
                Env.GetClient().addMsg(new CJoin(920, current.getGameId(), -1));
                // The join price is read from the player's game, so tracking is skipped when
                // that game is no longer in the game list.
                BasicGame game = Env.GetGame(current.getGameId());
                if (game != null)
                {
                    Tracker.joinGamePress(game.getJoinPrice());
                }
            }
        }

        public void SnoopGame()
        {
            if (current != null)
            {
                View.Hide();
                Env.GetClient().addMsg(new Msg.Int(346, current.getGameId()));
            }
        }

        public void Invite()
        {
            if (current != null)
            {
                View.Hide();
                Env.GetClient().addMsg(new Msg.Int(900, current.getId()));
            }
        }

        #region Savings Wallet

        public void ShowSavingWalletDialog()
        {
            if (savingWalletDialog == null)
            {
                savingWalletDialog = new SavingWalletDialog();
            }
            savingWalletDialog.Show();
        }

        #endregion
    }
}
