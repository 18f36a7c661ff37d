/*
 * Drives the party-mode buy-cards screen through a sequence of phases. Each show method records a
 * phase in state, sets the title from an Env string key, and shows or hides the join box, the
 * party pot box and the super pot box. Init must run first: it stores the game panel, initialises
 * the three boxes, deactivates the GameObject and, for non-portrait panels, wires the cup and dice
 * shop buttons. The timer methods forward totals and sync times to RoundTimer. OnBuyCardsButton
 * reads state and the timer to decide whether to ask for confirmation before handing the purchase
 * to the game panel.
 */
using games.renranex.client.parts;
using com.selmeren.util;
using UnityEngine;

namespace games.renranex.client.panels.partymode
{
    public sealed class YABuyCardsPart : MonoBehaviour
    {
        /// <summary>
        /// Phase values stored in state by the show methods; GAME and SUPER_POT_ROUND are the two
        /// phases OnBuyCardsButton checks.
        /// </summary>
        public static readonly int BUY_WAITING = 1;
        public static readonly int BUY_STARTED = 2;
        public static readonly int GAME = 3;

        public static readonly int SUPER_POT_WAITING_ROOMS = 4;
        public static readonly int SUPER_POT_WAITING_BUY = 5;
        public static readonly int SUPER_POT_BUY_STARTED = 6;
        public static readonly int SUPER_POT_ROUND = 7;

        public static readonly int WAITING = 1;
        public static readonly int STARTED = 2;
        public static readonly int SUPER = 3;

        [SerializeField]
        private TMPro.TextMeshProUGUI tittle;
        [SerializeField]
        private TMPro.TextMeshProUGUI min;
        [SerializeField]
        private TMPro.TextMeshProUGUI sec;
        [SerializeField]
        private TMPro.TextMeshProUGUI balance;

        [SerializeField]
        private YASuperPotBox superPotBox;

        [SerializeField]
        private YAPartyPotBox partyPotBox;

        [SerializeField]
        private YAJoinBox joinBox;

        [SerializeField]
        private RoundTimer timer;

        [SerializeField]
        private UnityEngine.UI.Button shopCupsBtn;

        [SerializeField]
        private UnityEngine.UI.Button shopDiceBtn;

        [SerializeField]
        private UnityEngine.UI.Button leaveToHome;
        public UnityEngine.UI.Button LeaveToHome => leaveToHome;

        [SerializeField]
        private UnityEngine.UI.Button openRoomList;
        public UnityEngine.UI.Button OpenRoomList => openRoomList;

        /// <summary>
        /// Starts at 0, which matches no phase constant, so until a show method runs
        /// OnBuyCardsButton never shows the warning.
        /// </summary>
        private int state;
        private readonly int partyPotX;
        private readonly int superPotX;
        private readonly int joinBoxX;
        private readonly int CENTER_X = 308;

        private IYAGamePanelPartyMode gamePanel;

        /// <summary>
        /// Call once before use; the other methods assume gamePanel and the boxes have been set up
        /// here.
        /// </summary>
        public void Init(IYAGamePanelPartyMode gamePanel)
        {
            // Assigned before setVisible(false) so that the OnDisable it can trigger already has a
            // panel to restore the cubes on.
            this.gamePanel = gamePanel;

            superPotBox.Init();
            partyPotBox.Init();
            joinBox.Init(this);

            // Deactivating the GameObject runs OnDisable if it was active, which fires
            // onScreenVisibilityChange(false) and calls setCubesVisible(true).
            setVisible(false);

		    // The portrait party-mode panel skips this block, so its shop buttons keep their scene
		    // state and get no click listeners.
		    if (!(gamePanel is games.renranex.client.hybrid.YAGamePanelPortraitPartyMode))
		    {
			    // Visibility and interactivity follow the same flag, and both default to off when
			    // the flag is unset.
			    shopCupsBtn.SetVisible(com.selmeren.client.Env.GetBoolean("ENABLE_CUP_SHOP", false));
			    shopCupsBtn.interactable = com.selmeren.client.Env.GetBoolean("ENABLE_CUP_SHOP", false);
			    shopCupsBtn.GetChild<TMPro.TextMeshProUGUI>("label").text = com.selmeren.client.Env.GetString("LB_CUSTOMIZABLES");
			    shopCupsBtn.onClick.AddListener(ShopCups);

			    shopDiceBtn.SetVisible(com.selmeren.client.Env.GetBoolean("ENABLE_DICE_SHOP", false));
			    shopDiceBtn.interactable = com.selmeren.client.Env.GetBoolean("ENABLE_DICE_SHOP", false);
			    shopDiceBtn.GetChild<TMPro.TextMeshProUGUI>("label").text = com.selmeren.client.Env.GetString("LB_CUSTOMIZABLES_DICE");
			    shopDiceBtn.onClick.AddListener(ShopDice);
		    }
        }

        public IYAGamePanelPartyMode GamePanel => gamePanel;

        public void initBoxesLocations(bool showRegister)
        {
        }



        /// <summary>
        /// Both pot boxes receive the same message and update themselves from it.
        /// </summary>
        public void updateBalances(games.renranex.common.cmd.SYAUpdateBalancesMsg updateBalances)
        {
            partyPotBox.updateBalances(updateBalances);
            superPotBox.updateBalances(updateBalances);
        }

        public void setJackpotLimit(long limit)
        {
            // The long limit is narrowed to int for the super pot box's Pot.
            superPotBox.Pot = (int) limit;
        }

        /// <summary>
        /// Waiting for buying: the party pot and the join box with its start button are shown, and
        /// the super pot is hidden.
        /// </summary>
        public void showBuyRoundWaiting()
        {
            setState(BUY_WAITING);
            tittle.text = com.selmeren.client.Env.GetString("LB_NEW_ROUND");
            superPotBox.Hide();
            partyPotBox.Show();
            joinBox.Show();

            joinBox.showStartButton(true);
            initBoxesLocations(true);
        }

        /// <summary>
        /// Buying has begun, so the join box is hidden and both pots are shown.
        /// </summary>
        public void showBuyRoundStarted()
        {
            setState(BUY_STARTED);
            tittle.text = com.selmeren.client.Env.GetString("LB_NEW_ROUND");
            joinBox.Hide();

            partyPotBox.Show();
            superPotBox.Show();

            initBoxesLocations(false);
        }

        /// <summary>
        /// Only the super pot stays visible while other rooms finish.
        /// </summary>
        public void showWaitingRooms()
        {
            setState(SUPER_POT_WAITING_ROOMS);
            tittle.text = com.selmeren.client.Env.GetString("LB_WAITING_FOR_OTHER_ROOMS_TO_FINISH");
            joinBox.Hide();
            partyPotBox.Hide();
            superPotBox.Show();

            initBoxesLocations(true);
        }


        /// <summary>
        /// Same layout as showBuyRoundWaiting, but with the super pot round title.
        /// </summary>
        public void showWaitingSuperFirstBuy()
        {
            setState(SUPER_POT_WAITING_BUY);
            tittle.text = com.selmeren.client.Env.GetString("LB_SUPER_POT_ROUND_BEGINS_IN");
            joinBox.Show();

            joinBox.showStartButton(true);
            partyPotBox.Show();
            superPotBox.Hide();
            initBoxesLocations(true);
        }

        /// <summary>
        /// Only the party pot stays visible; the join box and the super pot are hidden.
        /// </summary>
        public void showBuySuperRoundStarted()
        {
            setState(SUPER_POT_BUY_STARTED);
            tittle.text = com.selmeren.client.Env.GetString("LB_SUPER_POT_ROUND_BEGINS_IN");
            joinBox.Hide();
            partyPotBox.Show();

            superPotBox.Hide();
            initBoxesLocations(false);
        }

        /// <summary>
        /// shouldShowWaitingNextRound is inverted before being passed on; anim is not used.
        /// </summary>
        public void showRound(bool anim, bool superRound, bool shouldShowWaitingNextRound = false)
        {
            // A super round records SUPER_POT_ROUND and any other round records GAME;
            // OnBuyCardsButton treats the two alike.
            setState(superRound ? SUPER_POT_ROUND : GAME);
            joinBox.showStartButton(!shouldShowWaitingNextRound);
            superPotBox.Hide();
            tittle.text = com.selmeren.client.Env.GetString("LB_ROUND_ENDS");
            initBoxesLocations(true);
            partyPotBox.Show();
            joinBox.Show();
        }

        private void setState(int state)
        {
            this.state = state;
        }

        /// <summary>
        /// Hides the boxes only; the state, the title and the timer are left as they are.
        /// </summary>
        public void hideAll()
        {
            joinBox.Hide();
            partyPotBox.Hide();
            superPotBox.Hide();
        }

        public void setTime(int roundTime)
        {
            timer.setTotalTime(roundTime);
        }

        public void setRoundPrice(long price)
        {
            joinBox.setRoundPrice(price);
        }

        public void synchTime(int currentRoundTime)
        {
            // Converts seconds to the timer's milliseconds, so 45 becomes 45000; OnBuyCardsButton
            // divides by 1000 to get back to seconds.
            timer.setCurrentTime(currentRoundTime * 1000);
        }

        public void startTimer()
        {
            timer.start();
        }

        public bool timerIsStarted() => timer.Started;

        /// <summary>
        /// Set by outside code and invoked null-safely from OnEnable and OnDisable with the new
        /// visibility.
        /// </summary>
        public System.Action<bool> onScreenVisibilityChange { get; set; }

        public void setVisible(bool visible)
        {
            gameObject.SetActive(visible);
        }

        public void ShopCups()
        {
            com.selmeren.client.Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.renranexCup);
        }

        public void ShopDice()
        {
            com.selmeren.client.Env.GetClient().contentPane.showGameItemShop(com.selmeren.client.content.dialogs.energy.inventory.data.GameItem.Type.royaldiceDice);
        }

        /// <summary>
        /// Unity calls this whenever the GameObject becomes active. Before Init, gamePanel is null
        /// and only the callback runs.
        /// </summary>
        public void OnEnable()
        {
            onScreenVisibilityChange?.Invoke(true);
            if (gamePanel != null)
            {
                gamePanel.setCubesVisible(false);
                gamePanel.disableMoveConfirmButton();
            }
        }

        /// <summary>
        /// Restores the cubes but does not re-enable the move confirm button that OnEnable
        /// disabled.
        /// </summary>
        public void OnDisable()
        {
            onScreenVisibilityChange?.Invoke(false);
            if (gamePanel != null)
            {
                gamePanel.setCubesVisible(true);
            }
        }

        public void UpdateUserBalance(string s)
        {
            // The balance label may be left unassigned, in which case the update is dropped.
            if (balance != null)
                balance.text = s;
        }

        public void OnBuyCardsButton()
        {
            // Warns only during a round phase when the timer value, integer-divided to seconds, is
            // below the Env threshold. For example, 12500 ms gives 12, so with a threshold of 15
            // the dialog appears.
            if ((state == GAME || state == SUPER_POT_ROUND) && timer.getCurrentTime() / 1000 < com.selmeren.client.Env.GetInt("ROUND_STARTED_WARNING_THRESHOLD_SEC"))
            {
                // Each action pairs with a button label by position: LB_NO gets null and LB_YES
                // gets gamePanel.buyCardsButton.
                System.Action[] ops = { null, gamePanel.buyCardsButton };
                com.selmeren.client.gui.OverlayPanel.Create(string.Empty, "LB_ROUND_STARTED_WARNING", new[] {com.selmeren.client.data.DefaultKeySet.LB_NO, com.selmeren.client.data.DefaultKeySet.LB_YES}, new [] {0,2},
                null, ops, 260).showPanel(false);
            }
            else
            {
                // Outside a round phase, or at or above the threshold, the purchase goes ahead
                // with no prompt.
                gamePanel.buyCardsButton();
            }
        }
    }
}
