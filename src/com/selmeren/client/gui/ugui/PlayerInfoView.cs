/*
 * Fills a player summary panel from a BasicPlayer with the avatar, name, spec icon, level,
 * experience bar and balance. Each widget is optional, so one component serves layouts that show
 * only part of this data.
 */
using System;
using com.selmeren.client.data.player;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    public class PlayerInfoView : RectTransformPanel 
    {
        [SerializeField] protected AvatarImageSquare avatar;
        [SerializeField] protected TextMeshProUGUI   nameLabel;
        [SerializeField] protected SpecIconImage     specIcon;
        [SerializeField] protected TextMeshProUGUI   level;
        [SerializeField] protected Slider            experience;
        [SerializeField] protected TextMeshProUGUI   balance;
        [SerializeField] protected bool abbreviateBalance;

        /// <summary>
        /// Each widget is null-checked before use, so a prefab may leave any serialized field
        /// empty. The player is read only for the widgets that are present.
        /// </summary>
        public virtual void SetPlayerInfo(BasicPlayer p)
        {
            if (avatar != null)
            {
                p.ApplyAvatar(avatar);
            }
            if (nameLabel != null)
            {
                nameLabel.text = p.getName();
            }
            if (specIcon != null)
            {
                p.ApplyIcon(specIcon);
            }
            if (level != null)
            {
                level.text = Convert.ToString(p.getLevel());
            }
            if (experience != null)
            {
                // The percentage is scaled down by 100, so a player 45 percent of the way to the
                // next level gives a slider value of 0.45.
                experience.value = p.getPercentToNextLevel() / 100f;
            }
            if (balance != null)
            {
                balance.text = abbreviateBalance
                                   ? UIUtils.moneyToAbrreviatedStringK(p.getBalance())
                                   : UIUtils.moneyToString(p.getBalance(), false);
            }
        }
    }
}
