/*
 * Builds the Unity object for an icon segment, choosing by the CHAT_SMILES_ON setting on every
 * read of Label. With smileys on, an animated icon hands back its animated smile's own view, while
 * a still icon gets a new Image holding the segment's sprite; with smileys off, a new Text shows
 * the icon code itself. Each is pivoted at the top left, matching the top-left positions
 * ParagraphViewPhone gives its labels.
 */
#region

using com.selmeren.client.content.chat.smiles;
using com.selmeren.client.content.chat.textpane;
using com.selmeren.client.content.chat.textpane.view;
using com.selmeren.client.content.chat.view;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

#endregion

namespace com.selmeren.client.content.chat.textpane.view
{
    public class IconSegmentViewPhone : AbstractSegmentViewPhone
    {
        private readonly IconSegment presenter;

        public IconSegmentViewPhone(IconSegment presenter)
        {
            this.presenter = presenter;
        }

        public override object Label
        {
            get
            {
                if (Env.GetBoolean(DefaultKeySet.CHAT_SMILES_ON, false))
                {
                    if (presenter.animated)
                    {
                        // The existing view is handed back rather than a new object, which is why
                        // ParagraphViewPhone.Init spares AnimatedSmileView children when it clears
                        // old labels.
                        SmilesBundle.AnimatedSmile animation = (SmilesBundle.AnimatedSmile) presenter.icon;
                        animation.View.rectTransform.pivot = Pivot2.TopLeft;
                        return animation.View;
                    }
                    else
                    {
                        Image label =
                            GameObjectUtils.CreateWithComponent<Image>(presenter.GetType().Name);
                        label.rectTransform.pivot = Pivot2.TopLeft;
                        label.sprite = (Sprite) presenter.icon;
                        return label;
                    }
                }
                else
                {
                    // The code is shown as typed, so "<5>" appears as the text "<5>", in a
                    // 24-point font and the segment's color.
                    Text label = GameObjectUtils.CreateWithComponent<Text>(presenter.GetType().Name);

                    label.rectTransform.pivot = Pivot2.TopLeft;
                    label.font = FontManager.Instance.VAGRoundedBT;
                    label.fontSize = 24;
                    label.alignment = TextAnchor.MiddleLeft;
                    label.color = (Color) presenter.color;
                    label.text = presenter.iconId;
                    return label;
                }
            }
        }
    }
}
