/*
 * Keeps an ordered list of card parts laid out inside a work rectangle. Each added card is stepped
 * by divider along one of four orientations and gets a layer equal to the base layer plus its
 * index. add detaches the card from any earlier pile, records this pile as its owner, copies the
 * pile's drag and enabled flags onto it and tweens it into place. remove takes a card out,
 * together with any cards chained after it. restore and getCardLocation recompute a card's place
 * from its current index, and shift is the step CardPart uses to offset chained followers.
 */
using System.Collections.Generic;
using UnityEngine;
using com.selmeren.client.data.card;
using com.selmeren.util.geom;
using com.selmeren.util.support;

namespace com.selmeren.client.engine
{
    public class Pile
    {
        public enum Orientation
        {
            HORIZONTAL_LR,
            HORIZONTAL_RL,
            VERTICAL_TB,
            VERTICAL_BT
        }

        /// <summary>
        /// Tween duration, in seconds, used by add.
        /// </summary>
        protected const float moveTime = 0.1f;

        protected readonly List<CardPart> cards;
        protected Rectangle workArea;
        protected readonly int layer;
        protected Orientation orientation;
        protected int id;

        protected bool dnd = true;
        protected bool enabled = true;

        /// <summary>
        /// Step between neighbouring cards along the orientation axis.
        /// </summary>
        protected int divider = 2;

        public Pile(int id, Rectangle workArea, int layer, Orientation orientation = Orientation.HORIZONTAL_LR)
        {
            this.id = id;
            this.layer = layer;
            this.orientation = orientation;
            this.workArea = workArea;
            cards = new List<CardPart>();
        }

        /// <summary>
        /// A three-argument call picks this overload over the one with the optional parameter, so
        /// Pile(id, area, layer) is VERTICAL_TB, not HORIZONTAL_LR.
        /// </summary>
        public Pile(int id, Rectangle workArea, int layer) : this(id, workArea, layer, Orientation.VERTICAL_TB)
        {
        }

        public int getId()
        {
            return id;
        }

        public void setId(int id)
        {
            this.id = id;
        }

        public Point getCardLocation()
        {
            return workArea.GetLocation();
        }

        public void setEnabled(bool enabled)
        {
            this.enabled = enabled;
        }

        public int getDivider()
        {
            return divider;
        }

        public void setDivider(int divider)
        {
            this.divider = divider;
        }

        public void setDnd(bool dnd)
        {
            this.dnd = dnd;
        }

        public void setOrientation(Orientation orientation)
        {
            this.orientation = orientation;
        }

        public virtual void clear()
        {
            clear(true);
        }

        /// <summary>
        /// erase destroys the cards' game objects. In both cases every card loses its owner and the
        /// list is emptied.
        /// </summary>
        public void clear(bool erase)
        {
            if (erase)
            {
                foreach (var part in cards)
                {
                    part.Remove();
                }
            }
            foreach (var part in cards)
            {
                part.setParentPile(null);
            }
            cards.Clear();
        }

		/// <summary>
		/// A part already in this pile is only restored to its slot and is never listed twice.
		/// </summary>
		public virtual void add(CardPart part)
		{
		    if (part != null)
		    {
		        Pile parentPile = part.getParentPile();
		        if (parentPile != null && parentPile != this)
		        {
		            // When the source is a base Pile and the part was not its top card, that
		            // remove also takes every card chained after it.
		            parentPile.remove(part);
		        }
		        else if (parentPile == this && cards.Contains(part))
		        {
		            restore(part);
		            return;
		        }

		        part.setParentPile(this);
		        part.DnDEnabled = dnd;
		        part.setEnabled(enabled);
		        Point p = workArea.GetLocation();
		        // The step uses the count before adding. With divider 2, three cards held and a
		        // work area at (10, 20), VERTICAL_TB places the new card at (10, 26). The BT and
		        // RL variants measure from the far edge and also subtract the card's own size.
		        if (orientation == Orientation.VERTICAL_TB)
		        {
		            p.y = p.y + divider*cards.Count;
		        }
		        else if (orientation == Orientation.VERTICAL_BT)
		        {
		            p.y = p.y + workArea.height - divider*cards.Count - part.getHeight();
		        }
		        else if (orientation == Orientation.HORIZONTAL_LR)
		        {
		            p.x = p.x + divider*cards.Count;
		        }
		        else if (orientation == Orientation.HORIZONTAL_RL)
		        {
		            p.x = p.x + workArea.width - divider*cards.Count - part.getWidth();
		        }


		        cards.Add(part);
		        // The angle is reset to 0 and the layer becomes the base layer plus the new card's
		        // index.
		        part.moveTo(p, 0, layer + cards.Count - 1, moveTime);
		    }
		}

        /// <summary>
        /// Removing the top card takes only that card. Removing any other card walks its next
        /// chain, takes every linked card out and clears each one's owner. The card left on top
        /// then loses its link and gets the pile's drag and enabled flags again.
        /// </summary>
        public virtual void remove(CardPart part)
        {
            if (part != null && cards.Contains(part))
            {
               
                if (cards.GetLast() == part)
                { 
                    cards.RemoveAt(cards.Count - 1);
                }
                else
                {
                    while (part != null)
                    {
                        cards.Remove(part);
                        part.setParentPile(null);
                        part = part.getNext();
                    }
                }
                if (!cards.IsEmpty())
                {
                    CardPart last = cards.GetLast();
                    last.setNext(null);
                    last.DnDEnabled = dnd;
                    last.setEnabled(enabled);
                }
            }
        }

        public bool contains(CardPart part)
        {
            return cards.Contains(part);
        }


        /// <summary>
        /// Layer is set first; moveTo then passes -1, so that layer is kept.
        /// </summary>
        public virtual void restore(CardPart part)
        {
            Point p = getCardLocation(part);
            part.Layer = layer + cards.IndexOf(part);
            part.moveTo(p);
        }

        /// <summary>
        /// Same layout rule as add, but based on the part's current index. A part not in the pile
        /// has index -1 and lands one step before the origin.
        /// </summary>
        public Point getCardLocation(CardPart part)
        {
            Point p = workArea.GetLocation();
            if (orientation == Orientation.VERTICAL_TB)
            {
                p.y = p.y + divider*cards.IndexOf(part);
            }
            else if (orientation == Orientation.VERTICAL_BT)
            {
                p.y = p.y + workArea.height - divider*cards.IndexOf(part) - part.getHeight();
            }
            else if (orientation == Orientation.HORIZONTAL_LR)
            {
                p.x = p.x + divider*cards.IndexOf(part);
            }
            else if (orientation == Orientation.HORIZONTAL_RL)
            {
                p.x = p.x + workArea.width - divider*cards.IndexOf(part) - part.getWidth();
            }
            return p;
        }

        /// <summary>
        /// Changes p by one divider in the direction cards stack, for example +divider on y for
        /// VERTICAL_TB and -divider on x for HORIZONTAL_RL.
        /// </summary>
        public void shift(Point p)
        {
            if (orientation == Orientation.VERTICAL_TB)
            {
                p.y = p.y + divider;
            }
            else if (orientation == Orientation.VERTICAL_BT)
            {
                p.y = p.y - divider;
            }
            else if (orientation == Orientation.HORIZONTAL_LR)
            {
                p.x = p.x + divider;
            }
            else if (orientation == Orientation.HORIZONTAL_RL)
            {
                p.x = p.x - divider;
            }
        }


        /// <summary>
        /// Returns the first part whose Card2D equals card, or null.
        /// </summary>
        public CardPart getPart(Card2D card)
        {
            foreach (var part in cards)
            {
                if (part.getCard2D().Equals(card))
                {
                    return part;
                }
            }
            return null;
        }

        /// <summary>
        /// index counts back from the end: 1 returns the last card added and Count returns the
        /// first. An empty pile or a negative index gives null.
        /// </summary>
        public CardPart getPart(int index)
        {
            if (cards.IsEmpty() || index < 0 || index > cards.Count)
            {
                return null;
            }
            return cards.Get(cards.Count - index);
        }

        /// <summary>
        /// Returns a copy, so callers can change it without touching the pile's list.
        /// </summary>
        public List<CardPart> getParts()
        {
            return new List<CardPart>(cards);
        }

        public int size()
        {
            return cards.Count;
        }

        public bool isHide()
        {
            return false;
        }


        /// <summary>
        /// The new part takes the old one's list position, its layer and the pile's flags, but it
        /// is not moved.
        /// </summary>
        public void replace(CardPart oldPart, CardPart newPart)
        {
            cards[cards.IndexOf(oldPart)] = newPart;
            newPart.setParentPile(this);
            newPart.Layer = oldPart.Layer;
            newPart.DnDEnabled = dnd;
            newPart.setEnabled(enabled);
        }

        public int getLayer()
        {
            return layer;
        }
    }
}
