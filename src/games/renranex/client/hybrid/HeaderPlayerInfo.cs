/*
 * Holds the inspector-assigned UI parts of one player's slot in a card header: the container, the
 * gesture image, the avatar background and image, the dice icon and the dice count text.
 * SetBackground builds a sprite name from the player's color and hands it to the background
 * MultiImage. Active shows or hides the whole container. The remaining properties expose or
 * replace the referenced components for the header code that drives them.
 */
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
	[Serializable]
    public class HeaderPlayerInfo
    {
        [SerializeField]
        protected Transform playerContainer;

        [SerializeField]
        protected MultiImage gesture;
        [SerializeField]
        protected MultiImage avatarBackground;

        [SerializeField]
        protected AvatarImageSquare avatarImage;

        [SerializeField]
        protected Image diceIcon;

        [SerializeField]
        protected TextMeshProUGUI diceAmount;
	
        /// <summary>
        /// Appends a color suffix to the frame prefix, so Green gives "frame_player_throw_green". A
        /// color not listed in the switch leaves the bare prefix, and that prefix is still passed
        /// to SetSpriteName.
        /// </summary>
        public void SetBackground(YAPlayer.PlayerColor color)
        {
            var spriteName = "frame_player_throw_";
            switch (color)
            {
                case YAPlayer.PlayerColor.Blue:
                    spriteName += "blue";
                    break;
                case YAPlayer.PlayerColor.Green:
                    spriteName += "green";
                    break;
                case YAPlayer.PlayerColor.Orange:
                    spriteName += "orange";
                    break;
                case YAPlayer.PlayerColor.Purple:
                    spriteName += "purple";
                    break;
            }

            avatarBackground.SetSpriteName(spriteName);
        }


        public bool Active
        {
            get { return playerContainer.IsVisible(); }
            set { playerContainer.SetVisible(value); }
        }
	
        public string DiceAmount
        {
            get { return diceAmount.text; }
            // The setter prepends "x", so "3" shows as "x3". The getter returns the displayed text
            // with that prefix, so writing a read value back yields "xx3".
            set { diceAmount.text = "x" + value; }
        }

        public AvatarImageSquare AvatarImage
        {
            get { return avatarImage; }
            set { avatarImage = value; }
        }

        public Image DiceIcon
        {
            get { return diceIcon; }
            set { diceIcon = value; }
        }

        public MultiImage Gesture
        {
            get { return gesture; }
        }

        public Transform PlayerContainer
        {
            get { return playerContainer; }
            set { playerContainer = value; }
        }
    }
}
