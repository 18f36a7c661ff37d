/*
 * Places cards by slot rather than by list position. One map ties each slot number to its card and
 * each card to its slot, so a removed card leaves a gap that the next added card fills. A card's
 * place and angle come from the base layout step plus per-slot x, y and angle tables; a second set
 * of tables is used while openCards is on. offset moves every slot along, and centerCards uses it
 * to centre a short hand. add hooks each card's end-of-drag callback to Drop, and restoreAll
 * renumbers the slots in list order and repositions every card.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.data.card;
using com.selmeren.util.geom;
using com.selmeren.util.support;
using UnityEngine;
using UnityEngine.EventSystems;

namespace com.selmeren.client.engine
{
    public class ShapedPile : Pile
    {
        public enum Mode
        {
            SELECT,
            MOVE,
            MOVEONLY,
            SORT,
            VIEWONLY
        }

		/// <summary>
		/// Per-slot angle and shift tables with fourteen entries by default; the setters swap in
		/// whole new arrays. A slot plus offset beyond the array's end throws on lookup.
		/// </summary>
		protected float[] cardTheta = new float[14];
        protected int[] shiftY = new int[14];
        protected int[] shiftX = new int[14];

        protected float[] cardThetaOpen = new float[14];
        protected int[] shiftYOpen = new int[14];
        protected int[] shiftXOpen = new int[14];

        /// <summary>
        /// Added to every slot before the layout, angle and layer lookups.
        /// </summary>
        protected int offset;
        protected int maxSelectedCards = 2;

        protected bool openCards;

        protected Mode mode;

        /// <summary>
        /// One map holds both directions: a boxed int slot maps to its part and a part maps to its
        /// slot. Boxed ints compare by value, so indexes[i] finds a slot stored earlier.
        /// </summary>
        protected readonly Dictionary<object, object> indexes;
        /// <summary>
        /// Highest slot handed out so far; add searches only the slots below it for gaps.
        /// </summary>
        protected int maxIndex = -1;
        /// <summary>
        /// When set, restore places cards at once instead of tweening them.
        /// </summary>
        protected bool instantRestore;

        /// <summary>
        /// Length that GetCardShift splits along the card's angle.
        /// </summary>
        protected int mouseShift = 15;

        /// <summary>
        /// This is the only constructor, so a three-argument call gives HORIZONTAL_LR. mode starts
        /// as VIEWONLY, where Drop ignores drops.
        /// </summary>
        public ShapedPile(int id, Rectangle workArea, int layer, Orientation orientation = Orientation.HORIZONTAL_LR) : base(
            id, workArea, layer, orientation)
        {
            mode = Mode.VIEWONLY;
            indexes = new Dictionary<object, object>();
        }

        public void setMouseShift(int mouseShift)
        {
            this.mouseShift = mouseShift;
        }

        public void setMaxSelectedCards(int maxSelectedCards)
        {
            this.maxSelectedCards = maxSelectedCards;
        }

        /// <summary>
        /// Re-applies the pile's drag flag to every card; the mode itself is read only in Drop.
        /// </summary>
        public void setMode(Mode mode)
        {
            this.mode = mode;
            foreach (var part in cards)
            {
                part.DnDEnabled = dnd;
            }
        }

        public void setOpenCards(bool openCards)
        {
            this.openCards = openCards;
        }

        public void setShiftY(int[] shiftY)
        {
            this.shiftY = shiftY;
        }


        public void setShiftX(int[] shiftX)
        {
            this.shiftX = shiftX;
        }

        public void setShiftYOpen(int[] shiftYOpen)
        {
            this.shiftYOpen = shiftYOpen;
        }


        public void setShiftXOpen(int[] shiftXOpen)
        {
            this.shiftXOpen = shiftXOpen;
        }

        public void setCardTheta(float[] cardTheta)
        {
            this.cardTheta = cardTheta;
        }


        public void setCardThetaOpen(float[] cardThetaOpen)
        {
            this.cardThetaOpen = cardThetaOpen;
        }


        /// <summary>
        /// Reads the open table while openCards is set, otherwise the closed one.
        /// </summary>
        public int getShiftX(int index)
        {
            return !openCards ? shiftX[index] : shiftXOpen[index];
        }

        public int getShiftY(int index)
        {
            return !openCards ? shiftY[index] : shiftYOpen[index];
        }

        public float getCardTheta(  int index)
        {
            return !openCards ? cardTheta[index] : cardThetaOpen[index];
        }

        public override void add(CardPart part)
        {
            add(part, false);
        }

        /// <summary>
        /// allowed is stored on the card as given.
        /// </summary>
        public void add(CardPart part, bool allowed)
        {
            if (part != null)
            {
                Pile parentPile = part.getParentPile();
                if (parentPile != null && parentPile != this)
                {
                    parentPile.remove(part);
                }
                else if (parentPile == this && cards.Contains(part))
                {
                    restore(part);
                    return;
                }
                // Suppose cards sit in slots 0, 1 and 2 and slot 1 was removed. maxIndex is then
                // 2, the loop finds slot 1 empty and the new card takes it, while still being
                // appended at the end of cards.
                int index = cards.Count;
                // The first empty slot below maxIndex is reused; otherwise the slot is count, and
                // offset is added where the slot is used.
                for (int i = 0; i < maxIndex; i++)
                {
                    if (indexes.Get(i) == null)
                    {
                        index = i;
                        break;
                    }
                }
                part.setParentPile(this);
                part.OnEndDragAction = Drop;
                part.DnDEnabled = dnd;
                part.setEnabled(enabled);

				part.setAllowed(allowed);

                cards.Add(part);
                // Both directions are written so that getLocation and remove can look the card up
                // either way.
                indexes[index] = part;
                indexes[part] = index;
                maxIndex = Math.Max(index, maxIndex);
                var location = getLocation(part);
                // y is negated before the move, so a larger layout y lands lower in the
                // upward-growing anchored UI space.
                location.y = -location.y;

                part.moveTo(location, getCardTheta(index + offset), calcLayer(index + offset), moveTime);
            }
        }

        protected int calcLayer(int index)
        {
            return layer + index;
        }

        /// <summary>
        /// Renumbers slots 0, 1, 2 and so on in list order, which closes any gaps, then restores
        /// each card.
        /// </summary>
        public virtual void restoreAll()
        {
            indexes.Clear();
            int i = 0;
            foreach (var part in cards)
            {
                indexes[i] = part;
                indexes[part] = i;
                i++;
            }
            foreach (var part in cards)
            {
                restore(part);
            }
        }

        public override void restore(CardPart part)
        {
            Point p = getLocation(part);
            int index = (int) indexes.Get(part) + offset;
            // The instant branch uses setLocation, Theta and Layer with no tween. The other branch
            // negates y as add does and tweens over moveTime.
            if (instantRestore)
            {
                part.setLocation(p.x, p.y);
                part.Theta = getCardTheta(index);
                part.Layer = calcLayer(index);
            }
            else
            {
                p.y = -p.y;
                part.moveTo(p, getCardTheta(index), calcLayer(index), moveTime);
            }
        }

        /// <summary>
        /// Computes the base layout step for slot plus offset, then adds that slot's x and y shift
        /// from the active table. For example, HORIZONTAL_LR with divider 30, origin (0, 0), slot
        /// 1, offset 2 and shiftX[3] = 5 gives x = 95.
        /// </summary>
        public Point getLocation(CardPart part)
        {
            Point p = workArea.GetLocation();
            int index = (int) indexes.Get(part) + offset;
           
		   if (orientation == Orientation.VERTICAL_TB)
            {
                p.y = p.y + divider*index;
            }
            else if (orientation == Orientation.VERTICAL_BT)
            {
                p.y = p.y + workArea.height - divider*index - part.getHeight();
            }
            else if (orientation == Orientation.HORIZONTAL_LR)
            {
                p.x = p.x + divider*index;
            }
            else if (orientation == Orientation.HORIZONTAL_RL)
            {
                p.x = p.x + workArea.width - divider*index - part.getWidth();
            }

            p.y = p.y + getShiftY(index);
            p.x = p.x + getShiftX(index);

            return p;
        }


        /// <summary>
        /// Drops the card and both of its map entries, leaving a gap at its slot. Chained cards are
        /// not touched and the other cards are not repositioned.
        /// </summary>
        public override void remove(CardPart part)
        {
            if (part != null && cards.Contains(part))
            {
                cards.Remove(part);
                part.setParentPile(null);
                part.OnEndDragAction = null;
                // The slot has to be read before the card's own entry is removed.
                object index = indexes[part];
                indexes.RemoveSafe(part);
                indexes.RemoveSafe(index);
            }
        }

        public void cardSelected(List<CardPart> selected)
        {
        }

        public virtual void cardMove(CardPart card)
        {
        }

        public virtual void cardDragged(CardPart card)
        {
        }

        /// <summary>
        /// Hook for subclasses. The base accepts every drop, so outside VIEWONLY, Drop snaps the
        /// card back.
        /// </summary>
        public virtual bool dropped(int x, int y, CardPart card)
        {
            return true;
        }

        public void setCardsAllowed(bool flag)
        {
            foreach (var part in cards)
            {
                part.setAllowed(flag);
            }
        }

        public void setCardsAllowed(HashSet<Card2D> cards)
        {
            foreach (var part in this.cards)
            {
                if (cards.Contains(part.getCard2D()))
                {
                    part.setAllowed(true);
                }
                else
                {
                    part.setAllowed(false);
                }
            }
        }

        /// <summary>
        /// For example, n = 8 with 3 cards gives offset (8 - 3) / 2 = 2 by integer division, so the
        /// cards fill slots 2 to 4. A hand of n or more cards resets offset to 0.
        /// </summary>
        public void centerCards(int n)
        {
            if (cards.Count < n)
            {
                offset = (n - cards.Count)/2;
            }
            else
            {
                offset = 0;
            }
            restoreAll();
        }

        /// <summary>
        /// Resets offset and the open flag without repositioning any cards.
        /// </summary>
        public void clearData()
        {
            offset = 0;
            openCards = false;
        }

        /// <summary>
        /// Also empties the slot map, so later adds start again from slot 0.
        /// </summary>
        public override void clear()
        {
            base.clear();
            indexes.Clear();
        }

        public bool isOpenCards()
        {
            return openCards;
        }


		/// <summary>
		/// Splits mouseShift along the card's current angle in degrees. At 90 degrees with
		/// mouseShift 15, dy is 15 and dx is 0; the Dimension is built with dy first.
		/// </summary>
		public Dimension GetCardShift(CardPart c)
		{
			int h = mouseShift;
			float t = c.Theta;

			int dy = (int)Mathf.Round(Mathf.Sin(JavaHelper.ToRadians(t)) * h);
			int dx = (int)Mathf.Round(Mathf.Cos(JavaHelper.ToRadians(t)) * h);
			
			return new Dimension(dy,dx);
		}

		/// <summary>
		/// Runs as each card's end-of-drag callback. The dragged object's CardPart is taken from
		/// pointerDrag, and in VIEWONLY mode nothing happens.
		/// </summary>
		protected virtual void Drop(PointerEventData eventData)
		{
			CardPart srcCardPart = eventData.pointerDrag.GetComponent<CardPart>();

			if(mode != Mode.VIEWONLY)
			{
				if(dropped(srcCardPart.getX(), srcCardPart.getY(), srcCardPart))
				{
					srcCardPart.setSelected(false);
					srcCardPart.setPushed(false);

					// restore goes through the card's owning pile, which places it back at its
					// slot.
					srcCardPart.restore();
				}
			}
		}		
    }
}
