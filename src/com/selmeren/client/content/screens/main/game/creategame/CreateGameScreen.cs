/*
 * Drives the create-game form. The constructor loads the view prefab and copies its parts in init,
 * then makes the close button leave or stop the current game. It then wires the create button and
 * builds the game-options and join-options tabs through overridable factories, which also decide
 * the tab names. Tabs and their toggles are kept in two dictionaries keyed by tab name, and
 * selectTab keeps the tab visibility and toggle states in step. Create applies the options and
 * either opens the waiting screen or shows a money or energy dialog.
 */
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main.game.creategame.view;
using com.selmeren.client.data;
using com.selmeren.client.data.game;
using com.selmeren.client.data.tracking;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.nio;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.creategame {
    public class CreateGameScreen {
        /// <summary>
        /// Both dictionaries are keyed by getTabName. Dictionary.Add throws on a duplicate key, so
        /// two tabs with the same name fail in addTab.
        /// </summary>
        protected readonly Dictionary<string, CreateGameScreenTabBasic> tabs
            = new Dictionary<string, CreateGameScreenTabBasic>();

        protected readonly Dictionary<string, Toggle> tabButtonsHash
            = new Dictionary<string, Toggle>();

        protected readonly CreateGameScreenView peer;

        /// <summary>
        /// This is set to Env.GetMyGame in reset.
        /// </summary>
        public BasicGame current;
        
        protected RectTransform container;
        protected RectTransform tabsHeader;
        protected RectTransform options;
        protected CreateGameScreenTabJoinOptions joinOptionsTab;
        protected CreateGameScreenTabOptions gameOptions;
       
        protected Client client;
        protected Button createButton;
        protected Button closeButton;
        protected CreateGameScreenTabBasic activeTab;
        protected RectTransform contentPanel;

        /// <summary>
        /// init must run before the close listener is added, because it assigns closeButton.
        /// initTabs calls virtual factories, so subclass overrides run before the subclass
        /// constructor body.
        /// </summary>
        protected CreateGameScreen() {
            
            peer = Env.GetPrefab2<CreateGameScreenView>("creategame/createGameScreen");

            client = Env.GetClient();

            init();

            peer.TitleText.text = Env.GetString(DefaultKeySet.LB_CREATE_GAME);

            // The listener sends a leave message for a normal game, or a stop-practising message
            // for a practice game, only when the player has a game. The tracking event is sent in
            // every case.
            closeButton.onClick.AddListener(
                delegate {
                    BasicGame game = Env.GetMyGame();
                    if (game != null) {
                        if (!game.isPractice()) {
                            Env.GetClient().addMsg(Protocol.MC_LEAVE_GAME);
                        } else {
                            Env.GetClient().addMsg(Protocol.MC_STOP_PRACTISING);
                        }
                    }
                    Tracker.lobby("NEW_GAME", "CLOSE");
                }
            );

            initButtons();

            initTabs();
        }

        public RectTransformPanel getView() {
            return peer;
        }

        /// <summary>
        /// The view object is named after the runtime type, so a subclass's view carries the
        /// subclass name.
        /// </summary>
        protected void init() {
            peer.name = GetType().Name;

            contentPanel = peer.ContentPanel;
            container = peer.Container;
            tabsHeader = peer.TabsHeader;
            options = peer.Options;
            createButton = peer.CreateButton;
            closeButton = peer.CloseButton;
        }

        /// <summary>
        /// Game options is added first, so addTab makes it the first activeTab. selectTab then
        /// shows it and hides the join tab.
        /// </summary>
        protected void initTabs() {

            gameOptions = createGameOptions();
            peer.ToggleGameSettingsText.text = gameOptions.getTabName();
            addTab(gameOptions, peer.ToggleGameSettings);

            joinOptionsTab = createJoinOptions();
            peer.TogglePrivacyOptionsText.text = joinOptionsTab.getTabName();
            addTab(joinOptionsTab, peer.TogglePrivacyOptions);

            selectTab(gameOptions.getTabName());
        }

        protected virtual CreateGameScreenTabOptions createGameOptions() {
            return new CreateGameScreenTabOptions(this);
        }

        protected virtual CreateGameScreenTabJoinOptions createJoinOptions() {
            return new CreateGameScreenTabJoinOptions(this);
        }

        /// <summary>
        /// Any toggle change, including a toggle turning off, calls selectTab for this tab.
        /// selectTab later replaces these listeners with its own.
        /// </summary>
        protected void addTab(CreateGameScreenTabBasic tab, Toggle button) {
            if(tabs.Count == 0) {
                activeTab = tab;
            }

            tabs.Add(tab.getTabName(), tab);
            tabButtonsHash.Add(tab.getTabName(), button);

            options.AddChildAndReset(tab.getView(), AnchorVertical.Stretch, AnchorHorizontal.Stretch);

            button.onValueChanged.AddListener(delegate {
                selectTab(tab.getTabName());
            });
        }

        /// <summary>
        /// An unknown name hides every tab and leaves activeTab null. For example, selecting the
        /// join tab's name shows that tab and hides game options, then sets only the join toggle
        /// on.
        /// </summary>
        protected void selectTab(string tabName) {

            activeTab = null;

            foreach (CreateGameScreenTabBasic tab in tabs.Values) {

                if (tab.getTabName() == tabName) {
                    tab.setVisible(true);
                    activeTab = tab;
                } else {
                    tab.setVisible(false);
                }
            }

            // When no toggle is found for the name, the toggle states are left unchanged.
            Toggle foundTabButton = tabButtonsHash.Get(tabName);

            if (foundTabButton != null) {
                foreach (KeyValuePair<string, Toggle> entry in tabButtonsHash) {
                    // Listeners are removed before isOn is set so the change does not re-enter
                    // selectTab. They are then re-added with a per-iteration key copy, so each
                    // delegate captures its own tab name.
                    entry.Value.onValueChanged.RemoveAllListeners();
                    entry.Value.isOn = entry.Key == tabName;
                    KeyValuePair<string, Toggle> entryCopy = entry;
                    entry.Value.onValueChanged.AddListener(delegate {
                        selectTab(entryCopy.Key);
                    });
                }
            }
        }

        /// <summary>
        /// The create button runs actionPerformed, which subclasses may override.
        /// </summary>
        protected void initButtons() {
            createButton.onClick.AddListener(actionPerformed);
            peer.CreateButtonText.text = Env.GetString(DefaultKeySet.LB_CREATE_GAME);

            if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) {
            }
        }

        /**
         * Add energy or out of money dialog should appear, when user creates
         * game and doesnt have enough money
         * */
        protected virtual void actionPerformed() {
            // A false result from apply is the only thing that leads to a dialog.
            // ENABLE_ROOM_THEME, which defaults to false, chooses between the energy dialog and
            // the out-of-money overlay.
            if (apply()) {
                Env.GetClient().contentPane.showScreen(GameScreenType.WAITING_FOR_PLAYERS);
            } else if (Env.GetBoolean(DefaultKeySet.ENABLE_ROOM_THEME, false)) {
                Env.ShowAddEnergyDialog(true);
            } else {
                var dialog = new OutOfMoneyOverlay(null);
                dialog.Show();
            }
        }

        /// <summary>
        /// Only the game-options tab is applied. The join options are read separately through the
        /// two getters below.
        /// </summary>
        public bool apply() {
            return gameOptions.apply();
        }

        public string getVipOptions() {
            return joinOptionsTab.getVipOptions();
        }

        public string getJoinOptions() {
            return joinOptionsTab.getJoinOptions();
        }

        public void setPrice(int price) {

        }

        public void reinit() {
            gameOptions.reinit();
        }

        /// <summary>
        /// Both tabs are reset and game options is selected again. The invite-only setting is
        /// applied after the join tab's reset, whenever the listener's initChallengeDialog flag is
        /// set.
        /// </summary>
        public void reset() {
            joinOptionsTab.reset();
            gameOptions.reset();
            selectTab(gameOptions.getTabName());

            if (current != Env.GetMyGame()) {
                current = Env.GetMyGame();
            }

            if (Env.GetClient().listener.initChallengeDialog) {
                joinOptionsTab.setInviteOnly();
            }
        }

        private void themeChanged() {
        }
    }
}
