/*
 * Shows an item link as an icon: each read of Label creates a new Image named after the segment's
 * type, pivoted at the top left, holding the segment's icon cast to a Sprite.
 */
using System;
using com.selmeren.client.content;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;
using Object = System.Object;

namespace com.selmeren.client.content.chat.textpane.view
{
    public class ItemLinkSegmentViewPhone : AbstractSegmentViewPhone
    {
        private readonly ItemLinkSegment presenter;

        public ItemLinkSegmentViewPhone(ItemLinkSegment presenter)
        {
            this.presenter = presenter;
        }

        public override object Label
        {
            get
            {
                Image label = GameObjectUtils.CreateWithComponent<Image>(presenter.GetType().Name);

                label.rectTransform.pivot = Pivot2.TopLeft;
                label.sprite = (Sprite) presenter.icon;
                return label;
            }
        }
    }
}
