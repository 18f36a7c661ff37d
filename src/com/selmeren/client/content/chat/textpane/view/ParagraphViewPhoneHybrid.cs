/*
 * Lays out one chat paragraph in the hybrid phone pane as a message row with an avatar.
 * InitAlignment scans the segments for a player segment and picks the row alignment: centred when
 * there is none, left when the name equals the local player's name, right otherwise. It also
 * narrows the width by the avatar room before base.Init lays out the text. After that, InitAvatar
 * attaches an avatar panel on the chosen side. Centred rows compute a minimum height, which
 * UpdateLayoutElement copies onto the LayoutElement.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.util;
using com.selmeren.util.support;

namespace com.selmeren.client.content.chat.textpane.view
{
	public sealed class ParagraphViewPhoneHybrid : ParagraphViewPhone
	{
		/// <summary>
		/// Width kept free for an avatar: subtracted once for left or right rows and twice for
		/// centred rows.
		/// </summary>
		private const int AVATAR_WIDTH = 76;

		private const int AVATAR_OFFSET_X = 10;

		/// <summary>
		/// Text of the last player segment found; stays null when there is none, which selects
		/// centre alignment and skips the avatar.
		/// </summary>
		private string playerName;

		/// <summary>
		/// Only the centre branch of Allign changes this, and it never sets it below 50; other rows
		/// keep 100.
		/// </summary>
		private int minHeight = 100;

		public ParagraphViewPhoneHybrid() : base()
		{
		}

		public override void Init(LinkedList<Segment> segments, int y0, int width)
		{
			// Must run before base.Init, because it sets alignment and shrinks width by ref, so
			// the base layout uses the reduced width.
			this.InitAlignment(segments, ref width);
			base.Init(segments, y0, width);
			this.InitAvatar();
		}

		protected override float GetStartX()
		{
			// Equals AVATAR_WIDTH plus AVATAR_OFFSET_X (76 + 10).
			return 86f;
		}

		protected override float GetStartY()
		{
			return 10f;
		}

		protected override void Allign(LinkedList<Graphic> line, int width, ParagraphViewPhone.Alignment alignment)
		{
			switch (alignment)
			{
			case ParagraphViewPhone.Alignment.RIGHT:
			{
				// Left edge for the last graphic, so that its right edge ends 10 past width; e.g.
				// width 500, preferred width 120 gives 390.
				int lastX = (int)((float)width - (line.Last.Value as ILayoutElement).preferredWidth + 10f);
				if (line.Count <= 1)
				{
					Graphic value = line.Last.Value;
					Vector2 position = value.rectTransform.position;
					Vector2 size = new Vector2((value as ILayoutElement).preferredWidth, (value as ILayoutElement).preferredHeight);
					base.RectTransform.AddChildAndReset(value.rectTransform, AnchorVertical.Top, AnchorHorizontal.Left);
					base.SetBounds(value.rectTransform, (float)width - size.x + 10f, position.y, size.x, size.y);
					break;
				}
				else
				{
					// Walks from last to first, so each graphic is placed left of its successor,
					// which the previous iteration already positioned.
					for (int i = line.Count - 1; i >= 0; i--)
					{
						Graphic graphic = line.Get<Graphic>(i);
						Vector2 nextPosition = Vector2.zero;
						if (i < line.Count - 1)
						{
							Graphic nextGraphic = line.Get<Graphic>(i + 1);
							nextPosition = nextGraphic.rectTransform.position;
						}
						Vector2 position = graphic.rectTransform.position;
						// A graphic reporting zero preferred width still takes 15 units, so the
						// chain keeps moving left.
						Vector2 size = new Vector2((graphic as ILayoutElement).preferredWidth != 0f ? (graphic as ILayoutElement).preferredWidth : 15f, (graphic as ILayoutElement).preferredHeight);
						base.RectTransform.AddChildAndReset(graphic.rectTransform, AnchorVertical.Top, AnchorHorizontal.Left);
						// The last graphic goes to lastX; every other one sits at the following
						// graphic's position.x minus its own width.
						base.SetBounds(graphic.rectTransform, (i == line.Count - 1 ? lastX : nextPosition.x - size.x), position.y, size.x, size.y);
					}
					break;
				}
			}
			case ParagraphViewPhone.Alignment.CENTER:
			{
				// Adds the vertical group only when it is absent, so repeated calls reuse one
				// group.
				if (base.RectTransform.gameObject.GetComponent<VerticalLayoutGroup>() == null)
				{
					base.RectTransform.gameObject.AddComponent<VerticalLayoutGroup>();
				}
				int rowHeight = 0;
				foreach (Graphic graphic in line)
				{
					// Ends as the height of the line's last graphic, which the row height below is
					// based on.
					rowHeight = (int)(graphic as ILayoutElement).preferredHeight;
					LayoutElement layoutElement = graphic.rectTransform.gameObject.AddComponent<LayoutElement>();
					layoutElement.minHeight = (float)rowHeight;
					Text text = graphic as Text;
					if (text != null)
					{
						text.alignment = TextAnchor.MiddleCenter;
					}
					base.RectTransform.AddChildAndReset(graphic.rectTransform, AnchorVertical.Top, AnchorHorizontal.Left);
				}
				// Child count times one row height, floored at 50; e.g. 3 children of height 20
				// give 60, while 2 give 40, raised to 50.
				this.minHeight = base.RectTransform.childCount * rowHeight;
				if (this.minHeight < 50)
				{
					this.minHeight = 50;
				}
				break;
			}
			case ParagraphViewPhone.Alignment.LEFT:
			{
				base.Allign(line, width, alignment);
				break;
			}
			default:
			{
				break;
			}
			}
		}

		protected override void UpdateLayoutElement(int width, int y)
		{
			base.UpdateLayoutElement(width, y);
			// Replaces the min height base set with minHeight: 100 unless a centred line changed
			// it.
			base.GetComponent<LayoutElement>().minHeight = (float)this.minHeight;
		}

		private void InitAlignment(LinkedList<Segment> segments, ref int width)
		{
			foreach (Segment segment in segments)
			{
				if (segment is PlayerSegment)
				{
					this.playerName = segment.ToString();
				}
			}
			// No player segment means centre alignment; the local player's own name means left;
			// any other name means right.
			this.alignment = (string.IsNullOrEmpty(this.playerName) ? ParagraphViewPhone.Alignment.CENTER : (this.playerName != Env.GetMe().Name ? ParagraphViewPhone.Alignment.RIGHT : ParagraphViewPhone.Alignment.LEFT));
			// E.g. width 600 becomes 448 for centred rows and 524 for left or right rows.
			width = width - (this.alignment == ParagraphViewPhone.Alignment.CENTER ? 2 * ParagraphViewPhoneHybrid.AVATAR_WIDTH : ParagraphViewPhoneHybrid.AVATAR_WIDTH);
		}

		private void InitAvatar()
		{
			if (string.IsNullOrEmpty(this.playerName))
			{
				return;
			}
			GameObject avatarPanel = Env.GetPrefab2("avatarPanel", false);
			// Centred rows returned earlier, so index 0 serves left rows and 1 serves right rows.
			avatarPanel.transform.FindChild("avatar/bg").GetComponent<com.selmeren.client.gui.ugui.MultiImage>().SetSpriteIndex((this.alignment != ParagraphViewPhone.Alignment.RIGHT ? 0 : 1));
			Env.GetClient().ApplyAvatar(avatarPanel.GetComponent<RectTransform>().FindChild("avatar").GetComponent<com.selmeren.client.gui.ugui.AvatarImageSquare>(), this.playerName, -1);
			avatarPanel.GetComponent<RectTransform>().SetParent(base.RectTransform, false);
			// Anchors and pivot at x 0 or 1 and y 0.5 pin the avatar to the left or right edge,
			// vertically centred.
			avatarPanel.GetComponent<RectTransform>().anchorMin = new Vector2((float)(this.alignment != ParagraphViewPhone.Alignment.RIGHT ? 0 : 1), 0.5f);
			avatarPanel.GetComponent<RectTransform>().anchorMax = new Vector2((float)(this.alignment != ParagraphViewPhone.Alignment.RIGHT ? 0 : 1), 0.5f);
			avatarPanel.GetComponent<RectTransform>().pivot = new Vector2((float)(this.alignment != ParagraphViewPhone.Alignment.RIGHT ? 0 : 1), 0.5f);
		}
	}
}
