/*
 * Shows the super-pot points requirement and the jackpot amount in two horizontal scroll
 * containers, with two endless tweens that swap which one is visible. Each loop of about 12 s
 * waits, slides one container left to -125 while the other slides in to 0, then later reverses the
 * roles. A container that has left is moved back to 125 so it can come in from the right.
 */
using com.selmeren.client;
using com.selmeren.client.gui;
using DG.Tweening;
using TMPro;
using UnityEngine;

namespace games.renranex.client.panels
{
    public class YASuperPotPart : MonoBehaviour
    {
        private const int SHOW_TIME = 3;
        private const int MOVE_TIME = 3;
        [SerializeField] private RectTransform scrollContainerPoints;
        [SerializeField] private RectTransform scrollContainerAmount;
        [SerializeField] private TextMeshProUGUI points;
        [SerializeField] private TextMeshProUGUI amount;
        private string jackpotStr = "0";
        private long jackpot = -1;
        private string pointsStr = "0";

        public static YASuperPotPart Create()
        {
            YASuperPotPart view = Env.GetPrefab2("YASuperPotPart").GetComponent<YASuperPotPart>();
            Sequence s = DOTween.Sequence();
            // Points: pause 3 s, slide to -125 over 3 s, jump to 125, pause 3 s, slide back to 0
            // over 3 s.
            s.Append(view.scrollContainerPoints.DOAnchorPosX(-125, MOVE_TIME).SetDelay(SHOW_TIME));
            s.Append(view.scrollContainerPoints.DOAnchorPosX(125, 0));
            s.Append(view.scrollContainerPoints.DOAnchorPosX(0, MOVE_TIME).SetDelay(SHOW_TIME));
            s.SetEase(Ease.Linear).Play().SetLoops(-1);

            Sequence s2 = DOTween.Sequence();
            // Amount: the mirror of the points sequence, sliding in while points slides out, then
            // out while points slides back in.
            s2.Append(view.scrollContainerAmount.DOAnchorPosX(0, MOVE_TIME).SetDelay(SHOW_TIME));
            s2.Append(view.scrollContainerAmount.DOAnchorPosX(-125, MOVE_TIME).SetDelay(SHOW_TIME));
            s2.Append(view.scrollContainerAmount.DOAnchorPosX(125, 0));
            s2.SetEase(Ease.Linear).Play().SetLoops(-1);

            return view;
        }

        public void init(int mode)
        {
            // The points threshold comes from a config key chosen by the mode, where nonzero means
            // the triple key. It is substituted into the localized label.
            pointsStr = UIUtils.format(Env.GetString("LB_AT_MONEY_POINTS"),
                new[]
                {
                    "<points>",
                    Env.GetInt(mode != 0
                        ? "JACKPOT_TRIPPLE_POINTS"
                        : "JACKPOT_NORMAL_POINTS").ToString()
                });
            points.text = pointsStr;
        }

        public void SetJackpot(long jackpot)
        {
            // A jackpot of 0 is shown as "-" instead of an amount.
            if (jackpot == 0)
                jackpotStr = "-";
            else
                jackpotStr = UIUtils.moneyToStringC(jackpot);

            amount.text = jackpotStr;
        }
    }
}
