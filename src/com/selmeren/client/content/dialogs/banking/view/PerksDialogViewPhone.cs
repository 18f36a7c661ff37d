/*
 * Unity view for PerksDialog. Create loads the prefab, fills the labels and wires the buttons to
 * the presenter. InitPerks clones one toggle per perk, and prepareToShow recomputes the balance,
 * pot, perk and total amounts from the presenter's state. The mode methods (CreateGame, JoinGame,
 * BuyPerks, ShowInfoMessage) choose which widgets are visible. Each toggle's isOn is the single
 * state used for both selecting and enabling a perk.
 */
using com.selmeren.client.content.dialogs.banking;
using com.selmeren.client.content.dialogs.banking.view;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using com.selmeren.util.support;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Color = com.selmeren.util.support.Color;

namespace com.selmeren.client.content.dialogs.banking.view {
public class PerksDialogViewPhone : InternalDialog3D, IPerksDialogView {
    [SerializeField]
    private GameObject buttonPerks;
    /// <summary>
    /// One clone of buttonPerks per perk, in the same order as the presenter's arrays. It stays
    /// null until InitPerks runs.
    /// </summary>
    private GameObject[] perkButtons;
    [SerializeField]
    private Transform perksContainer;

    [SerializeField]
    private TextMeshProUGUI currentBalanceLbl;
    [SerializeField]
    private TextMeshProUGUI currentBalance;

    [SerializeField]
    private TextMeshProUGUI gamePotTittle;
    [SerializeField]
    private TextMeshProUGUI gamePot;

    [SerializeField]
    private TextMeshProUGUI perksLbl;
    [SerializeField]
    private TextMeshProUGUI perksPrice;

    [SerializeField]
    private TextMeshProUGUI totalExprensesLbl;
    [SerializeField]
    private TextMeshProUGUI total;

    [SerializeField]
    private TextMeshProUGUI pleaseWaitMsg;

    [SerializeField]
    private TextMeshProUGUI error;
    [SerializeField]
    private TextMeshProUGUI perkInfo;

    [SerializeField]
    private Button accept;
    [SerializeField]
    private TextMeshProUGUI acceptText;

    [SerializeField]
    private Button addfunds;
    [SerializeField]
    private TextMeshProUGUI addfundsText;

    [SerializeField]
    private Button ok;
    [SerializeField]
    private TextMeshProUGUI okText;

    [SerializeField]
    private Button cancel;
    [SerializeField]
    private TextMeshProUGUI cancelText;

    private PerksDialog presenter;

    public static PerksDialogViewPhone Create(PerksDialog presenter) {
        PerksDialogViewPhone view = Env.GetPrefab2<PerksDialogViewPhone>("PerksDialogViewPhone");
        view.presenter = presenter;

        view.currentBalanceLbl.text = Env.GetString(data.DefaultKeySet.LB_CURRENT_BALANCE);
        view.currentBalanceLbl.color = view.foreground;
        view.currentBalance.color = view.foreground;

        view.gamePotTittle.text = Env.GetString(data.DefaultKeySet.LB_GAME_POT);
        view.gamePotTittle.color = view.foreground;
        view.gamePot.color = view.foreground;

        view.perksLbl.text = Env.GetString(data.DefaultKeySet.LB_PERKS);
        view.perksLbl.color = view.foreground;
        view.perksPrice.color = view.foreground;

        view.totalExprensesLbl.text = Env.GetString(data.DefaultKeySet.LB_TOTAL_EXPRENSES);
        view.totalExprensesLbl.color = view.foreground;
        view.total.color = view.foreground;

        view.pleaseWaitMsg.text = Env.GetString(data.DefaultKeySet.LB_TRANSACTION_DIALOG_PLEASE_WAIT);
        view.pleaseWaitMsg.SetVisible(false);

        // Starts with the please-wait text; ShowInfoMessage replaces it before it is ever shown.
        view.error.text = Env.GetString(data.DefaultKeySet.LB_TRANSACTION_DIALOG_PLEASE_WAIT);
        view.error.SetVisible(false);
        view.perkInfo.text = Env.GetString(data.DefaultKeySet.LB_PERKS_DEFAULT_INFO);
        view.perkInfo.color = view.foreground;

        view.acceptText.text = Env.GetString(data.DefaultKeySet.LB_ACCEPT);
        // Accept swaps the form for the wait message before asking the presenter. The dialog stays
        // in that state until a result calls ShowInfoMessage or the dialog is hidden.
        view.accept.onClick.AddListener(() => {
            view.cancel.SetVisible(false);
            view.accept.SetVisible(false);
            view.perksContainer.SetVisible(false);
            view.pleaseWaitMsg.SetVisible(true);
            presenter.Accept();

        });

        view.addfundsText.text = Env.GetString(data.DefaultKeySet.LB_USER_INFO_BUTTON_ADDFUNDS);
        view.addfunds.onClick.AddListener(presenter.AddFunds);

        view.okText.text = Env.GetString(data.DefaultKeySet.LB_OK);
        // OK and Cancel both call the presenter's Leave.
        view.ok.onClick.AddListener(presenter.Leave);
        view.ok.SetVisible(false);

        view.cancelText.text = Env.GetString(data.DefaultKeySet.LB_CANCEL);
        view.cancel.onClick.AddListener(presenter.Leave);

        return view;
    }

    private readonly Color foreground = new Color(0x4a300c);

    public override void prepareToShow() {
        // With the game closed, only bought perks are priced; otherwise only toggled, unbought
        // ones are. For example, prices [100, 0, 250] with toggles 0 and 2 on and perk 0 bought
        // give 250, and a join price of 80 makes the total 330.
        int fullPrice = 0;
        for (int i = 0; i < perkButtons.Length; i++) {
            if (presenter.GameClosed) {
                if (presenter.BoughtPerks[i]) {
                    fullPrice += presenter.Prices[i];
                }
            } else {
                if (perkButtons[i].GetComponent<Toggle>().isOn && !presenter.BoughtPerks[i]) {
                    fullPrice += presenter.Prices[i];
                }
            }
        }

        long balance = Env.GetMe().getBalance();
        currentBalance.text = UIUtils.moneyToString(balance);
        long fanti = presenter.JoinPrice;
        gamePot.text = UIUtils.moneyToString(fanti);
        perksPrice.text = UIUtils.moneyToString(fullPrice);
        total.text = UIUtils.moneyToString(fullPrice + fanti);

        // While an error is showing, the buttons are left alone so OK stays the only choice. The
        // swap compares the balance with the pot only, so a balance of 300 still shows Accept
        // against a total of 330.
        if (!error.gameObject.activeSelf) {
            if (balance - fanti < 0) {
                total.color = Color.red;
                accept.SetVisible(false);
                addfunds.SetVisible(true);
            } else {
                total.color = foreground;
                accept.SetVisible(true);
                addfunds.SetVisible(false);
            }
        }
    }


    public void InitPerks(string[] labelKey, string[] infoText, string[] iconKey, int[] prices) {
        // labelKey, iconKey and prices are read at the same index i, so they must be at least as
        // long as labelKey.
        perkButtons = new GameObject[labelKey.Length];
        for (int i = 0; i < perkButtons.Length; i++) {
            string label = Env.GetString(labelKey[i]);

            perkButtons[i] = Instantiate(buttonPerks.gameObject);
            perkButtons[i].transform.SetParent(perksContainer, false);

            Image img = perkButtons[i].GetComponent<Image>();
            // The normal and pressed sprites are looked up by the icon key plus "_normal" or
            // "_pressed".
            img.sprite = SpriteManager.GetSprite(iconKey[i] + "_normal");

            var tog = perkButtons[i].GetComponent<Toggle>();
            tog.onValueChanged.AddListener(actionPerformed);

            Image imgPressed = perkButtons[i].GetChild<Image>("button1Pressed");
            imgPressed.sprite = SpriteManager.GetSprite(iconKey[i] + "_pressed");

            TextMeshProUGUI lbl = perkButtons[i].GetChild<TextMeshProUGUI>("btnLbl");
            lbl.text = label;

            TextMeshProUGUI price = perkButtons[i].GetChild<TextMeshProUGUI>("price");
            price.color = foreground;

            Transform icon = perkButtons[i].GetChild<Transform>("moneyIcon");

            // A positive price shows the money icon and the amount; zero or less hides the icon
            // and shows the upper-cased free label.
            icon.gameObject.SetActive(prices[i] > 0);

            if (prices[i] > 0) {
                price.text = UIUtils.moneyToString(prices[i]);
            } else {
                price.text = Env.GetString(data.DefaultKeySet.LB_FREE).ToUpper();
            }
        }
    }

    public void actionPerformed(bool value) {
        // The value argument is ignored. The lowest-index toggle that is on supplies the info
        // text; if no toggle is on, neither the info nor the prices are refreshed.
        int selected = -1;
        for (int i = 0; i < perkButtons.Length; i++) {
            Toggle tog = perkButtons[i].GetComponent<Toggle>();
            if (tog && tog.isOn) {
                selected = i;
                break;
            }
        }
        if (selected >= 0) {
            bool toggleOnExists = false;
            for (int i = 0; i < perkButtons.Length; i++) {
                Toggle tog = perkButtons[i].GetComponent<Toggle>();
                if (tog.isOn) {
                    toggleOnExists = true;
                    break;
                }
            }
            if (!toggleOnExists) {
              
                perkInfo.text = Env.GetString(data.DefaultKeySet.LB_PERKS_DEFAULT_INFO);
            } else {

                perkInfo.text = presenter.InfoText[selected];
            }
            prepareToShow();
        }
    }

    public bool IsPerkSelected(int index) {
        return perkButtons[index].GetComponent<Toggle>().isOn;
    }

    /// <summary>
    /// Writes the toggle's isOn, exactly as SetPerkSelected does.
    /// </summary>
    public void SetPerkEnabled(int index, bool enabled) {
        perkButtons[index].GetComponent<Toggle>().isOn = enabled;
    }

    public void SetPerkSelected(int index, bool enabled) {
        perkButtons[index].GetComponent<Toggle>().isOn = enabled;
    }

    /// <summary>
    /// Resets to the buying layout: the perks, Accept, Cancel and the pot row are shown, and the
    /// wait, error, OK and add-funds widgets are hidden.
    /// </summary>
    public void CreateGame() {
        pleaseWaitMsg.SetVisible(false);
        error.SetVisible(false);
        ok.SetVisible(false);
        addfunds.SetVisible(false);

        perksContainer.SetVisible(true);
        accept.SetVisible(true);
        cancel.SetVisible(true);
        gamePotTittle.SetVisible(true);
        gamePot.SetVisible(true);
    }

    public void JoinGame() {
        pleaseWaitMsg.SetVisible(false);
        error.SetVisible(false);
        ok.SetVisible(false);
        addfunds.SetVisible(false);

        perksContainer.SetVisible(true);
        accept.SetVisible(true);
        cancel.SetVisible(true);
        accept.SetVisible(true);
        gamePotTittle.SetVisible(true);
        gamePot.SetVisible(true);
    }

    /// <summary>
    /// The pot row is hidden, and each bought perk's toggle is set on and hidden, so only unbought
    /// perks can be chosen.
    /// </summary>
    public void BuyPerks(bool[] boughtPerks) {
        pleaseWaitMsg.SetVisible(false);
        error.SetVisible(false);
        ok.SetVisible(false);
        addfunds.SetVisible(false);

        perksContainer.SetVisible(true);
        accept.SetVisible(true);
        cancel.SetVisible(true);
        accept.SetVisible(true);
        gamePotTittle.SetVisible(false);
        gamePot.SetVisible(false);
        for (int i = 0; i < perkButtons.Length; i++) {
            perkButtons[i].GetComponent<Toggle>().isOn = boughtPerks[i];
            perkButtons[i].SetVisible(!boughtPerks[i]);
        }
    }

    /// <summary>
    /// Leaves only the message and OK on screen. The now-visible error label also stops
    /// prepareToShow from swapping Accept and Add Funds.
    /// </summary>
    public void ShowInfoMessage(string reason, Color fg) {
        error.color = fg;
        error.text = reason;

        ok.SetVisible(true);
        error.SetVisible(true);

        perksContainer.SetVisible(false);
        accept.SetVisible(false);
        addfunds.SetVisible(false);
        pleaseWaitMsg.SetVisible(false);
        cancel.SetVisible(false);

    }
}
}
