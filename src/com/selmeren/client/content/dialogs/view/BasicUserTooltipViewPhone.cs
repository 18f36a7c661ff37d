/*
 * Phone profile tooltip view: Create loads the prefab, fills the fixed labels and wires every
 * button either to the presenter or to a local handler, and each click is followed by a tracking
 * event carrying presenter.Current. The presenter then pushes data through the Set methods.
 * SetPlayerInfo fills the name, coins, level, experience, status and a statistics grid that is
 * built once and refreshed in place afterwards. HideAllButtons and ShowGameButtons switch between
 * the own-profile layout, with avatar and status editing, and the other-player layout. Status
 * editing works as a pair: StatusChanging swaps the label for an input field, and the field's
 * end-edit event calls StatusChanged to swap back and save.
 */
using com.selmeren.util;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.dialogs.view
{
    public class BasicUserTooltipViewPhone : InternalDialog3D, IBasicUserTooltipView, IView

    {
        /// <summary>
        /// Suffix for the experience text; SetPlayerInfo also compares the text with "100" plus
        /// this suffix to detect a full bar.
        /// </summary>
        private const string percentChar = "%";

        [SerializeField]
        private TextMeshProUGUI tooltipTitle;
        [SerializeField]
        private TextMeshProUGUI statisticsTitle;
        [SerializeField]
        private TextMeshProUGUI saveDepositButtonText;
        [SerializeField]
        private GameObject statisticLabelContainer,
            statisticValueContainer;
        [SerializeField]
        private Text statisticLabel,
            statisticValue;
        [SerializeField]
        private AvatarImageSquare avatarImage;
        [SerializeField]
        private RawImage avatarChange;
        [SerializeField]
        private Button avatarEditBtn;
        [SerializeField]
        private Text avatarEditText;
        [SerializeField]
        private SpecIconImage specIcon;
        [SerializeField]
        private Graphic profileName;
        [SerializeField]
        private Slider expLineSilde;
        [SerializeField]
        private TextMeshProUGUI expPercentVal;
        [SerializeField]
        private TextMeshProUGUI levelVal;
        [SerializeField]
        private TextMeshProUGUI coinVal;
        [SerializeField]
        private Button cloudStatusEditBtn;
        [SerializeField]
        private Image cloudStatusBackgroud,
                      cloudStatusEditBackgroud,
                      cloudStatusEditIcon;
        [SerializeField]
        private GameObject cloudStatusEditButtonTrigger;
        [SerializeField]
        private Text cloudStatusTxt;
        [SerializeField]
        private InputField cloudStatusInput;
        [SerializeField]
        private GameObject userBottomContainer;
        [SerializeField]
        private GameObject playerBottomContainer;
        [SerializeField]
        private Button toggleBuddyBtn;
        [SerializeField]
        private TextMeshProUGUI toggleBuddyBtnText;
        [SerializeField]
        private MultiImage toggleBuddyBtnIcon;
        [SerializeField]
        private Button toggleIgnoreBtn;
        [SerializeField]
        private TextMeshProUGUI toggleIgnoreBtnText;
        [SerializeField]
        private MultiImage toggleIgnoreBtnIcon;
        [SerializeField]
        private Button privateMessageBtn;
        [SerializeField]
        private TextMeshProUGUI privateMessageBtnText;
        [SerializeField]
        private Button saveDepositBtn;
        [SerializeField]
        private TextMeshProUGUI walletVal;
        [SerializeField]
        private Button closeBtn;

        private readonly string cloudStatusNormalImage = "cloud_status",
                                cloudStatusEditImage = "cloud_status_edit";
        /// <summary>
        /// Appended to a statistic's key to look up its short label, e.g. a key K becomes K_SHORT.
        /// </summary>
        private readonly string labelShortEnding = "_SHORT";

        /// <summary>
        /// Set by Create; SetPlayerInfo reads the stat keys from it, so it must be assigned before
        /// any Set method runs.
        /// </summary>
        private BasicUserTooltip presenter;
        /// <summary>
        /// Holds the status label's text at the moment editing starts.
        /// </summary>
        private string tempTxt;

        /// <summary>
        /// Explicit interface implementation, reachable only through IBasicUserTooltipView; it
        /// forces the dialog visible before pointing the image-picker listener at the avatarChange
        /// object.
        /// </summary>
        void IBasicUserTooltipView.Show()
        {
            this.ForceShow();
            Plugins.ImagePickerListener.SetSpriteObject(avatarChange.gameObject);
            Plugins.ImagePickerListener.SetAlphaZero();
                       
        }

        public static BasicUserTooltipViewPhone Create(BasicUserTooltip presenter)
        {
            var go = Env.GetPrefab2("BasicUserTooltip", false).gameObject;
            BasicUserTooltipViewPhone view = go.GetComponent<BasicUserTooltipViewPhone>();

            // Localized texts are fetched by key once, at creation; later language changes are not
            // reapplied by this view.
            view.tooltipTitle.text = Env.GetString(data.DefaultKeySet.LB_PROFILE);
            view.statisticsTitle.text = Env.GetString(data.DefaultKeySet.LB_STATISTICS);
            view.saveDepositButtonText.text = Env.GetString(data.DefaultKeySet.LB_SAVING_DEPOSIT);
            view.privateMessageBtnText.text = Env.GetString(data.DefaultKeySet.LB_TOOLTIP_CHAT);
            view.avatarEditText.text = Env.GetString(data.DefaultKeySet.LB_AVATAR_EDIT);

            view.presenter = presenter;

            // Ending the edit, by submit or by focus loss, leaves editing mode; the typed string
            // is discarded here because StatusChanged reads the input field directly.
            view.cloudStatusInput.onEndEdit.AddListener(s => view.StatusChanged());
            view.avatarEditBtn.onClick.AddListener(() => view.AvatarChanging());
            view.cloudStatusEditBtn.onClick.AddListener(() => view.StatusChanging());
            // Each button handler runs its action first and logs its tracking event afterwards,
            // passing presenter.Current as the profile concerned.
            view.toggleBuddyBtn.onClick.AddListener(delegate
            {
                presenter.ToggleBuddy();
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.TOGGLE_FRIEND, presenter.Current);
            });
            view.toggleIgnoreBtn.onClick.AddListener(delegate
            {
                presenter.ToggleIgnore();
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.TOGGLE_IGNORE, presenter.Current);
            });
            view.privateMessageBtn.onClick.AddListener(delegate
            {
                presenter.StartChat();
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.OPEN_PRIVATE_CHAT, presenter.Current);
            });
            // The piggy-bank button goes through the local SaveDeposit, which asks the presenter
            // to open the saving-wallet dialog.
            view.saveDepositBtn.onClick.AddListener(delegate
            {
                view.SaveDeposit();
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.PIGGY_BANK, presenter.Current);
            });
            view.closeBtn.onClick.AddListener(delegate
            {
                presenter.hide();
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.CLOSE, presenter.Current);
            });
            
            return view;
        }

        private void SaveDeposit()
        {
            presenter.ShowSavingWalletDialog();
        }

        /// <summary>
        /// Enters editing mode: it hides the cloud background, the edit icon and the trigger, shows
        /// the edit background, enables the input, and focuses it by selecting it and simulating a
        /// pointer click on it.
        /// </summary>
        private void StatusChanging()
        {
            tempTxt = cloudStatusTxt.text;
            cloudStatusEditIcon.enabled = false;
            cloudStatusEditButtonTrigger.SetActive(false);
            cloudStatusBackgroud.enabled = false;
            cloudStatusEditBackgroud.enabled = true;
            cloudStatusInput.enabled = true;
            UnityEngine.EventSystems.EventSystem.current.SetSelectedGameObject(cloudStatusInput.gameObject);
            cloudStatusInput.OnPointerClick(new UnityEngine.EventSystems.PointerEventData(UnityEngine.EventSystems.EventSystem.current));
            cloudStatusTxt.text = tempTxt;
            // If the label still shows the localized placeholder prompt, the input starts empty so
            // the user doesn't edit the prompt itself; otherwise the current status is copied into
            // the input.
            if (Env.GetString(data.DefaultKeySet.LB_INSERT_PERSONAL_MSG) == tempTxt)
                cloudStatusInput.text = string.Empty;
            else
            {
                cloudStatusTxt.text = tempTxt;
                cloudStatusInput.text = tempTxt;
            }
        }

        private void StatusChanged()
        {
            // An empty result puts the placeholder prompt back into both label and input, so the
            // label is never left blank.
            if (cloudStatusInput.text == string.Empty)
            {
                cloudStatusTxt.text = Env.GetString(data.DefaultKeySet.LB_INSERT_PERSONAL_MSG);
                cloudStatusInput.text = Env.GetString(data.DefaultKeySet.LB_INSERT_PERSONAL_MSG);
            }
            // Restores the non-editing look, mirroring StatusChanging step for step.
            cloudStatusInput.enabled = false;
            cloudStatusBackgroud.enabled = true;
            cloudStatusEditBackgroud.enabled = false;
            cloudStatusEditIcon.enabled = true;
            cloudStatusEditButtonTrigger.SetActive(true);
            // setMyStatusMsg receives the label component, and the CHANGE_PM event is logged only
            // when it returns true.
            if (data.player.BasicPlayer.setMyStatusMsg(cloudStatusTxt))
            {
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.CHANGE_PM, presenter.Current);
            }
        }

        private void AvatarChanging()
        {
            // The callback passed as the third argument logs CHANGE_AVATAR with the shown profile.
            ChangeAvatar.INSTANCE.Show(true, true, delegate
            {
                data.tracking.aws.TrackerAWS.ProfileEvent(data.tracking.aws.Evt.CHANGE_AVATAR, presenter.Current);
            });
        }

        /// <summary>
        /// Returning true lets the tooltip be hidden by hot key.
        /// </summary>
        public override bool CanHideByHotKey()
        {
            return true;
        }

        public void SetVipInfo(data.player.BasicPlayer p, bool svip, bool vip, bool gameButtonsVisible)
        {
            //do nothing
        }

        /// <summary>
        /// Shows the deposit button only when savings plus the local player's balance reach 10;
        /// e.g. savings 4 and balance 5 give 9, which hides it, while 4 and 6 give 10, which shows
        /// it.
        /// </summary>
        public void SetSavingsBalance(long value)
        {
            this.walletVal.text = UIUtils.moneyToString(value, false);
            if (value + Env.GetMe().getBalance() < 10)
                this.saveDepositBtn.gameObject.SetVisible(false);
            else
                this.saveDepositBtn.gameObject.SetVisible(true);
        }

        #region StatView

        public void SetPlayerInfo(data.player.BasicPlayer p, bool showBalance, bool statusMsgEditable)
        {
            profileName.SetText(p.Name);

            coinVal.text = UIUtils.moneyToString(p.getBalance(), false);
            this.expPercentVal.text = p.getPercentToNextLevel()+ percentChar;
            // The slider gets 1 when the text reads exactly 100%, otherwise the percentage divided
            // by 100, e.g. 37 gives 0.37.
            this.expLineSilde.value = this.expPercentVal.text == string.Format("100{0}", percentChar) ? 1 : p.getPercentToNextLevel() / 100f;
            this.levelVal.text = p.getLevel().ToString();

            data.player.BasicPlayer.setStatusMsg(p, this.cloudStatusTxt);
            p.ApplyAvatar(this.avatarImage);
            p.ApplyIcon(this.specIcon);

            // Each entry maps a label key to the stat id passed to getStat.
            Dictionary<string, int> keys = presenter.getStatKeys();
            // A container with a single child holds only the template row, so the grid is not
            // built yet; in that case one label and one value are cloned per entry, and later
            // calls take the else branch and only rewrite the values.
            if (statisticLabelContainer.GetComponent<RectTransform>().childCount == 1)
            {
                foreach (var kvp in keys)
                {
                    // SetParent with false keeps the template's local layout rather than its world
                    // position, and each clone is activated explicitly after parenting.
                    var label = Instantiate(statisticLabel.gameObject);
                    label.transform.SetParent(statisticLabelContainer.transform, false);
                    // Looks up the short key first, passing the full label's string as the second
                    // argument.
                    label.GetComponent<Text>().text = Env.GetString(kvp.Key + labelShortEnding, Env.GetString(kvp.Key));
                    label.SetActive(true);

                    var value = Instantiate(statisticValue.gameObject);
                    value.transform.SetParent(statisticValueContainer.transform, false);
                    value.GetComponent<Text>().text = p.getStat(kvp.Value);
                    value.SetActive(true);
                }
            }
            else
            {
                // Rows are matched by position, with child 0 skipped as the template, so child i+1
                // takes the i-th entry's value; this relies on getStatKeys yielding the same
                // entries in the same order as when the rows were built.
                var values = keys.Values.ToArray();
                for (int i = 0; i < values.Length; i++)
                {
                    statisticValueContainer.GetComponent<RectTransform>()
                        .GetChild(i + 1).GetComponent<Text>().text = p.getStat(values[i]);
                }
            }
        }

        public void SetChatButtonVisible(bool visible)
        {
            this.privateMessageBtn.gameObject.SetVisible(visible);
        }

        /// <summary>
        /// Switches to the own-profile layout: it shows the user container and enables the avatar
        /// and status editing controls.
        /// </summary>
        public void HideAllButtons()
        {
            playerBottomContainer.SetActive(false);
            userBottomContainer.SetActive(true);
            this.avatarEditBtn.SetVisible(true);
            this.avatarEditText.SetVisible(true);
            this.cloudStatusEditIcon.SetVisible(true);
            this.cloudStatusEditBtn.enabled = true;
        }

        public void SetBuddyInfo(bool add, bool remove)
        {
            // Add wins when both flags are true, and with neither flag the button is hidden.
            // Sprite index 0 pairs with the add text and index 1 with the remove text.
            if (add || remove)
            {
                this.toggleBuddyBtn.SetVisible(true);
                if (add)
                {
                    this.toggleBuddyBtnText.text = Env.GetString(data.DefaultKeySet.LB_TOOLTIP_ADD_BUDDY);
                    this.toggleBuddyBtnIcon.SetSpriteIndex(0);
                }
                else
                {
                    this.toggleBuddyBtnText.text = Env.GetString(data.DefaultKeySet.LB_TOOLTIP_REMOVE_BUDDY);
                    this.toggleBuddyBtnIcon.SetSpriteIndex(1);
                }
            }
            else
            {
                this.toggleBuddyBtn.SetVisible(false);
            }
        }

        public void SetIgnoreInfo(bool ignoring)
        {
            // Index 0 pairs with the ignore text and index 1 with the unignore text; the button
            // stays visible in both cases.
            if (!ignoring)
            {
                this.toggleIgnoreBtnText.text = Env.GetString(data.DefaultKeySet.LB_TOOLTIP_IGNORE);
                this.toggleIgnoreBtnIcon.SetSpriteIndex(0);
            }
            else
            {
                this.toggleIgnoreBtnText.text = Env.GetString(data.DefaultKeySet.LB_TOOLTIP_UNIGNORE);
                this.toggleIgnoreBtnIcon.SetSpriteIndex(1);
            }
        }

        /// <summary>
        /// Reverse of HideAllButtons: it shows the other-player container, hides the avatar and
        /// status edit controls and disables the status edit button.
        /// </summary>
        public void ShowGameButtons(bool inviteVisible, bool snoopVisible, bool joinVisible)
        {
            playerBottomContainer.SetActive(true);
            userBottomContainer.SetActive(false);
            this.avatarEditBtn.SetVisible(false);
            this.avatarEditText.SetVisible(false);
            this.cloudStatusEditIcon.SetVisible(false);
            this.cloudStatusEditBtn.enabled = false;
        }
        #endregion
    }
}
