/*
 * Builds the waiting-for-players screen from the creategame/WFPScreen prefab and turns the
 * presenter's state into UI. Create wires the start, back and challenge buttons and the wait
 * timer's timeout to the presenter, so none of them act before Create has run. Option rows and
 * extra-option toggles are built in code, and their value widgets are kept in lists in the order
 * they were added. The presenter later sets them by index, so the indexes it uses must follow the
 * order of the AddOption and AddExtraOption calls.
 */
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.screens.main.game.wfp.view
{
    /// <summary>
    /// The screen of a game waiting for players: the seats, the game's options, the creator's
    /// start button and, after a late arrival, the countdown until the creator may start.
    /// </summary>
    public class WFPScreenView : RectTransformPanel
    {
        [SerializeField] private RectTransform slotsContainer;
        [SerializeField] private GameObject teamPanel;
        [SerializeField] private RectTransform optionsContainer;
        [SerializeField] private Button startButton;
        [SerializeField] private Button backButton;
        [SerializeField] private Button challengeButton;
        [SerializeField] private GameObject waitPanel;
        [SerializeField] private TextMeshProUGUI waitLabel;
        [SerializeField] private AlarmClock waitTimer;

        private WFPScreen presenter;
        private readonly List<TextMeshProUGUI> optionValues = new List<TextMeshProUGUI>();
        private readonly List<Toggle> extraOptions = new List<Toggle>();

        public static WFPScreenView Create(WFPScreen presenter)
        {
            WFPScreenView view = Env.GetPrefab2<WFPScreenView>("creategame/WFPScreen");
            view.presenter = presenter;
            view.startButton.SetText(Env.GetString(DefaultKeySet.LB_START_GAME));
            view.startButton.onClick.AddListener(presenter.StartGame);
            view.backButton.SetText(Env.GetString(DefaultKeySet.LB_BACK));
            view.backButton.onClick.AddListener(presenter.Back);
            view.challengeButton.SetText(Env.GetString(DefaultKeySet.LB_CHALLENGE_FRIENDS));
            view.challengeButton.onClick.AddListener(presenter.Challenge);
            // The handler is added only once, so every run of the timer ends in the presenter's
            // unlockStartGame.
            view.waitTimer.TimeOut += presenter.unlockStartGame;
            // The panel is hidden at creation; only showWaitTimer shows it.
            view.waitPanel.SetActive(false);
            return view;
        }

        public bool IsVisible
        {
            // activeSelf is the object's own flag, so the screen counts as visible even when its
            // parent is inactive.
            get { return gameObject.activeSelf; }
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            gameObject.SetActive(false);
        }

        public void AddSlot(RectTransformPanel slot)
        {
            slot.RectTransform.SetParent(slotsContainer, false);
        }

        public void RemoveSlot(RectTransformPanel slot)
        {
            // The slot is unparented before Destroy, which acts only at the end of the frame, so
            // it leaves the container's layout at once.
            slot.RectTransform.SetParent(null, false);
            Destroy(slot.gameObject);
        }

        public void ShowTeamPanel(bool visible)
        {
            teamPanel.SetActive(visible);
        }

        public void SetStartButtonVisible(bool visible)
        {
            startButton.SetVisible(visible);
        }

        public void SetStartButtonEnabled(bool enabled)
        {
            // A disabled button stays on screen; showing or hiding it is done separately by
            // SetStartButtonVisible.
            startButton.interactable = enabled;
        }

        /// <summary>
        /// Tells that the player who just came has JOIN_CONFIRMATION_TIME seconds before the game
        /// may start; the start button is unlocked when they are over.
        /// </summary>
        public void showWaitTimer(string playerName)
        {
            // Every <player> marker in the localized text becomes the name; for example, '<player>
            // has joined' with Player2 gives 'Player2 has joined'.
            waitLabel.text = Env.GetString(DefaultKeySet.LB_JOIN_CONFIRMATION).Replace("<player>", playerName);
            waitPanel.SetActive(true);
            // The total time is set before StartTimer; 10 is the fallback passed to Env.GetInt.
            waitTimer.TotalTime = Env.GetInt(DefaultKeySet.JOIN_CONFIRMATION_TIME, 10);
            waitTimer.StartTimer();
        }

        public void hideWaitTimer()
        {
            waitPanel.SetActive(false);
        }

        /// <summary>
        /// Adds a row showing one of the game's options: its icon, name and value.
        /// </summary>
        public void AddOption(Sprite icon, string name)
        {
            // The row is a horizontal layout group, so the icon, name and value sit side by side
            // in the order they are parented.
            RectTransform row = GameObjectUtils.CreateWithComponent<HorizontalLayoutGroup>("Option").GetComponent<RectTransform>();
            row.SetParent(optionsContainer, false);
            Image image = GameObjectUtils.CreateWithComponent<Image>("Icon");
            image.sprite = icon;
            image.rectTransform.SetParent(row, false);
            TextMeshProUGUI label = GameObjectUtils.CreateWithComponent<TextMeshProUGUI>("Name");
            label.text = name;
            label.rectTransform.SetParent(row, false);
            TextMeshProUGUI value = GameObjectUtils.CreateWithComponent<TextMeshProUGUI>("Value");
            // A placeholder shown until SetOptionValue gives the value.
            value.text = "-";
            value.rectTransform.SetParent(row, false);
            optionValues.Add(value);
        }

        public void SetOptionValue(int index, string value)
        {
            // index is the row's place in adding order; an index outside the list throws.
            optionValues[index].text = value;
        }

        /// <summary>
        /// Adds an on/off option of the game, shown as a toggle the player cannot change here.
        /// </summary>
        public void AddExtraOption(string name)
        {
            Toggle toggle = GameObjectUtils.CreateWithComponent<Toggle>("ExtraOption");
            // Not interactable, so the toggle only shows whether the option is on.
            toggle.interactable = false;
            toggle.transform.SetParent(optionsContainer, false);
            TextMeshProUGUI label = GameObjectUtils.CreateWithComponent<TextMeshProUGUI>("Label");
            label.text = name;
            label.rectTransform.SetParent(toggle.transform, false);
            extraOptions.Add(toggle);
        }

        public void setExtraOption(int index, bool on)
        {
            // Setting isOn raises the toggle's onValueChanged; this class adds no listener to it.
            extraOptions[index].isOn = on;
        }
    }
}
