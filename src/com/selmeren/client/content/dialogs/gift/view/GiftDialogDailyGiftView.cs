/*
 * Fills the daily gift panel from a DailyGift message: six day slots, gift and balance amounts,
 * captions, and two buttons that close the presenter. GiftDialogViewPhone calls Create while its
 * root is inactive. Awake therefore runs only once the dialog is shown, after Create has set
 * showVipAnimation and each day's active flag, and it passes those values to the animators.
 */
using com.selmeren.client.content.dialogs.gift;
using com.selmeren.client.content.dialogs.gift.view;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using com.selmeren.util;
using TMPro;
using System.Collections.Generic;
using System;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.nio.cmd.support;
using com.selmeren.client.gui.ugui;

namespace com.selmeren.client.content.dialogs.gift.view
{
    public class GiftDialogDailyGiftView : MonoBehaviour
    {
        /// <summary>
        /// Holds the widgets of one day slot. active is computed in Create and is not serialized.
        /// </summary>
        [Serializable]
        public class DayItem
        {
            public GameObject dayActive;
            public GameObject dayNormal;
            public GameObject iconCheck;
            public TextMeshProUGUI dayLbl;
            public TextMeshProUGUI dayBonus;
            public Animator animator;

            [NonSerialized]
            public bool active;
        }

        [SerializeField]
        private TextMeshProUGUI dialogTitle;

        [SerializeField]
        private TextMeshProUGUI giftText;

        [SerializeField]
        private GameObject youGiftLabelObj;

        [SerializeField]
        private TextMeshProUGUI youGiftLabelName;

        [SerializeField]
        private TextMeshProUGUI youGiftLabelCount;

        [SerializeField]
        private SpecIconImage iconPlayer;

        [SerializeField]
        private GameObject balanceLabelObj;

        [SerializeField]
        private TextMeshProUGUI balanceLabelName;

        [SerializeField]
        private TextMeshProUGUI balanceLabelCount;

        [SerializeField]
        private TextMeshProUGUI bonusMultiplier;

        [SerializeField]
        private Button thanksBtn;

        [SerializeField]
        private TextMeshProUGUI thanksLblText;

        [SerializeField]
        private Button closeBtn;

        [SerializeField]
        private List<DayItem> days;

        [SerializeField]
        private Animator animator;

        /// <summary>
        /// Written in Create and read by Awake.
        /// </summary>
        private bool showVipAnimation;

        /// <summary>
        /// Runs when the object first becomes active in the hierarchy, so it sees the flags Create
        /// set while the root was still inactive.
        /// </summary>
        private void Awake()
        {
            animator.SetBool("isVip", showVipAnimation);
            foreach (DayItem dayItem in days)
            {
                dayItem.animator.SetBool("days_active", dayItem.active);
            }
        }

        public void Create(GiftDialogViewPhone mainView, SGifts.DailyGift msg)
        {
            gameObject.SetActive(true);

            // A non-null totalBonusDay switches the panel to multiplier wording and per-day bonus
            // values. Otherwise per-day percentages from totalDayPercentage are shown.
            bool isMultiplier = msg.totalBonusDay != null;

    		// When this setting is off, the day slots and gift text stay as the prefab has them.
    		if (Env.GetBoolean(DefaultKeySet.ENABLE_DAILY_GIFT_OVERLAY_MULTIPLIER))
    		{
                // Fills exactly six slots, so days and the message's per-day arrays need at least
                // six entries.
                for (int i = 0; i < 6; i++)
                {
                    DayItem item = days[i];
                    // A slot is active when its day number is not past visitedDays. For example,
                    // firstSlotDay 4 and visitedDays 6 make the slots for days 4, 5 and 6 active
                    // and days 7, 8 and 9 inactive.
                    bool activated = msg.firstSlotDay + i <= msg.visitedDays;

                    item.dayLbl.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_DAY) + " " + (msg.firstSlotDay + i);

                    if (isMultiplier)
                    {
                        item.dayBonus.text = Convert.ToString(msg.totalBonusDay[i]);
                    }
                    else
                    {
                        // A value of 25 shows as "25%".
                        item.dayBonus.text = Convert.ToString(msg.totalDayPercentage[i]) + "%";
                    }

                    if (activated)
                    {
                        item.active = true;
                        item.dayActive.SetActive(true);
                        item.dayNormal.SetActive(false);
                        item.iconCheck.SetActive(true);
                    }
                    else
                    {
                        item.active = false;
                        item.dayActive.SetActive(false);
                        item.dayNormal.SetActive(true);
                        item.iconCheck.SetActive(false);

                        // Tints every sibling of dayNormal. The Image check comes first, so a
                        // child that has both components gets only the image tint.
                        Transform parent = item.dayNormal.transform.parent;
                        for (int j = 0; j < parent.childCount; j++)
                        {
                            if (parent.GetChild(j).GetComponent<Image>())
                            {
                                parent.GetChild(j).GetComponent<Image>().color = new Color(0.49411765f, 0.45882353f, 0.14901961f, 1);
                            }
                            else if (parent.GetChild(j).GetComponent<TextMeshProUGUI>())
                            {
                                parent.GetChild(j).GetComponent<TextMeshProUGUI>().color = new Color(0.49019608f, 0.49019608f, 0.49803922f, 1);
                            }
                        }
                    }
                }

                if (isMultiplier)
                {
                    giftText.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_BONUS_TEXT);
                }
                else
                {
                    giftText.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_SUBTITLE);
                }
            }
            thanksLblText.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_BUTTON_THANKS);

            // Thanks and close both end in the presenter's Hide.
            thanksBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });
            closeBtn.onClick.AddListener(() =>
            {
                mainView.GetPresenter().Hide();
            });

            // Any bonus reason other than none turns on the VIP animation.
            showVipAnimation = msg.bonusReason != SGiftBonusReason.none;

            Env.GetMe().ApplyIcon(iconPlayer);
            // A multiplier of 2 shows as "x2".
            bonusMultiplier.text = "x" + msg.bonusMultiplier;

            youGiftLabelCount.text = UIUtils.moneyToStringC(msg.credits, true);
            // Sets the counters so the gift runs from credits to 0 and the balance runs up by the
            // same amount. For example, credits 500 and balance 1000 give 500 to 0 and 1000 to
            // 1500.
            youGiftLabelCount.GetComponent<MoneyCountDown>().from = msg.credits;
            youGiftLabelCount.GetComponent<MoneyCountDown>().to = 0;

            balanceLabelCount.text = UIUtils.moneyToString(msg.playerBalance, false);
            balanceLabelCount.GetComponent<MoneyCountDown>().from = msg.playerBalance;
            balanceLabelCount.GetComponent<MoneyCountDown>().to = msg.playerBalance + msg.credits;

            if (isMultiplier)
            {
                youGiftLabelName.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_YOUR) + " " + Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_DAILY_GIFT);
                balanceLabelName.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_YOUR) + " " + Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_BALANCE);
            }
            else
            {
                youGiftLabelName.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_GIFT);
                balanceLabelName.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_BALANCE);
            }

            // Only the gift label starts visible; the balance label is hidden.
            youGiftLabelObj.SetActive(true);
            balanceLabelObj.SetActive(false);

            if (isMultiplier)
            {
                dialogTitle.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_DAILY_GIFT);
            }
            else
            {
                dialogTitle.text = Env.GetString(DefaultKeySet.LB_GIFT_WINDOW_TITLE);
            }
        }
    }
}
