/*
 * A UI card that can be dragged, animated to a position and angle, and linked to a following card
 * through next, so that moving or relayering one card carries every card chained after it. A Pile
 * owns the card: it sets the owning pile, the drag flag and the enabled state. The card calls back
 * into that pile with shift, to step each follower along, and with restore, to snap itself back
 * into its slot. The drag handlers run only while DnDEnabled is set; they keep the card's sibling
 * order and pass each event on to the three assignable callbacks.
 */
using System;
using DG.Tweening;
using UnityEngine.EventSystems;
using com.selmeren.client.data.card;
using com.selmeren.util.geom;
using com.selmeren.client.gui.ugui;
using Object = UnityEngine.Object;
using GameObject = UnityEngine.GameObject;
using Transform = UnityEngine.Transform;
using Vector3 = UnityEngine.Vector3;
using Vector2 = UnityEngine.Vector2;
using RectTransform = UnityEngine.RectTransform;


namespace com.selmeren.client.engine
{
    public class CardPart : RectTransformPanel, IEventSystemHandler, IDragHandler, IBeginDragHandler, IEndDragHandler
    {
        public String cardContainerName = "cardsContainer";

        /// <summary>
        /// Owning pile, set by Pile.add; while it is null, moveTo and setLocation skip the shift
        /// and restore does nothing.
        /// </summary>
        private Pile parent;
        protected Card2D card2D;
        /// <summary>
        /// Next card in a chain. Layer, moveTo and setLocation recurse through it, so the chain
        /// must end in null.
        /// </summary>
        private CardPart next;

        public bool selected;
        private bool allowed;
        private bool pushed;

        private bool dndEnabled;

        private int x;
        private int y;
        private int width;
        private int height;

        private bool dnd;

        private int layer;

        /// <summary>
        /// Sibling index saved at drag start and put back at drag end.
        /// </summary>
        private int sublingIndex;

        public bool dragged;

        /// <summary>
        /// These callbacks run after the DnDEnabled check in the matching drag handler; ShapedPile
        /// assigns its Drop handler to OnEndDragAction.
        /// </summary>
        public Action<PointerEventData> OnStartDrag;
        public Action<PointerEventData> OnDragAction;
        public Action<PointerEventData> OnEndDragAction;

        public event Action<RectTransformPanel> Dropped;

        public CardPart()
        {
        }

        public CardPart(Card2D card2D)
        {
            this.card2D = card2D;
            UpdateCardBackground(card2D.image);
        }

        protected void UpdateCardBackground(string image)
        {
          
        }


        /// <summary>
        /// Setting a layer also gives each chained card one more than the card before it: setting 5
        /// on a card with two followers gives them 6 and 7.
        /// </summary>
        public int Layer
        {
            get { return layer; }

            set
            {
                layer = value;
               
                if (next != null)
                {
                    next.Layer = value + 1;
                }
            }
        }


        public bool DnD
        {
            get { return dndEnabled; }
        }

        public bool DnDEnabled
        {
            get { return dndEnabled; }
            set { dndEnabled = value; }
        }

        public float Theta
        {
            get { return gameObject.transform.eulerAngles.z; }
            set
            {
                if (gameObject.transform) // guard against being destroyed already
                {                    
                    gameObject.transform.eulerAngles = new Vector3(gameObject.transform.eulerAngles.x, gameObject.transform.eulerAngles.y, value);                  
                }               
            }
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!DnDEnabled)
            {
                return;
            }
            // The index is stored before any callback runs so that OnEndDrag can return the card
            // to the same place in its parent's child order, undoing any reordering done during
            // the drag.
            sublingIndex = gameObject.transform.GetSiblingIndex();
            dragged = true;
            if (OnStartDrag != null)
            {
                OnStartDrag(eventData);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!DnDEnabled || eventData == null)
            {
                return;
            }
            dragged = true;
            if (OnDragAction != null)
            {
                OnDragAction(eventData);
            }
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!DnDEnabled)
            {
                return;
            }
            // The end callback still sees dragged as true; the flag is cleared only after it
            // returns.
            if (OnEndDragAction != null)
            {
                OnEndDragAction(eventData);
            }
            dragged = false;

        	gameObject.transform.SetSiblingIndex(sublingIndex);
        }

        
        public void moveTo(Point dest)
        {
            // Keeps the current local angle, passes -1 so layers stay as they are, and uses the
            // 0.1 second duration.
            moveTo(dest, gameObject.transform.localEulerAngles.z, -1, 0.1f);
        }
		
        /// <summary>
        /// A negative endTime or an inactive object sets position and angle at once, otherwise both
        /// are tweened. layer is applied only when it is above zero, so 0 and -1 leave the current
        /// layers in place.
        /// </summary>
        public void moveTo(Point dest, float theta, int layer, float endTime = 0.1f)
        {
			if(gameObject != null)
			{
                var rectTransform = gameObject.GetComponent<RectTransform>();
                if (rectTransform != null)
                {
                    if (endTime < 0 || !gameObject.activeInHierarchy)
                    {
                        rectTransform.anchoredPosition = new Vector2(dest.x, dest.y);
                        rectTransform.eulerAngles = new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, theta);
                    }
                    else
                    {
                        // Both tweens run over endTime seconds, and the third argument to
                        // DOAnchorPos snaps the anchored position to whole units.
                        rectTransform.DOAnchorPos(new Vector2(dest.x, dest.y), endTime, true).Play();

                        rectTransform.transform.DORotate(new Vector3(gameObject.transform.localEulerAngles.x, gameObject.transform.localEulerAngles.y, theta), endTime).Play();
                    }
                }
            }
			
			if (layer > 0)
            {
                Layer = layer;
            }
			
            // With a follower, the parent pile's shift is applied to dest before dest is handed on
            // to the next card.
            if (next != null)
            {
                if (parent != null)
                {
                    parent.shift(dest);
                }
				
                // The next layer up is passed on, matching the value the Layer setter above has
                // already given the linked card.
                next.moveTo(dest, theta, layer > 0 ? layer + 1 : layer, endTime);
            }
        }
		
        /// <summary>
        /// Places the card at once, with no tween, and cascades to the followers. The followers'
        /// point is truncated to ints, so fractional coordinates reach only this card.
        /// </summary>
        public void setLocation(float x, float y)
        {	
			gameObject.transform.GetComponent<RectTransform>().anchoredPosition = new Vector3(x,y,0);
			
            if (next != null)
            {
                Point location = new Point((int) x, (int) y);
                if (parent != null)
                {
                    parent.shift(location);
                }
				
                next.setLocation(location.x, location.y);
            }
        }

        public Pile getParentPile()
        {
            return parent;
        }

        public void setParentPile(Pile parent)
        {
            this.parent = parent;
        }

        public Card2D getCard2D()
        {
            return card2D;
        }

        /// <summary>
        /// The background is refreshed only when the card has no pile or its pile is not hidden.
        /// </summary>
        public void setCard2D(Card2D card2D)
        {
            this.card2D = card2D;
            if (parent == null || !parent.isHide())
            {
                UpdateCardBackground(card2D.image);
            }
        }

        /// <summary>
        /// The owning pile computes this card's slot position from its own layout; a card with no
        /// pile stays where it is.
        /// </summary>
        public void restore()
        {
            if (parent != null)
            {
                parent.restore(this);
            }
        }

        public CardPart getNext()
        {
            return next;
        }

        public void setNext(CardPart next)
        {
            this.next = next;
        }

        public void setSelected(bool selected)
        {
            this.selected = selected;
        }

        public override string ToString()
        {
            return card2D + " " + base.ToString();
        }

        public bool isSelected()
        {
            return selected;
        }


        public void setAllowed(bool allowed)
        {
            this.allowed = allowed;
        }

        public bool isAllowed()
        {
            return allowed;
        }


        public virtual void setPushed(bool pushed)
        {
            this.pushed = pushed;
        }

        public virtual bool isPushed()
        {
            return pushed;
        }
        
        /// <summary>
        /// Destroys the game object; OnDestroy then kills its tweens.
        /// </summary>
        public void Remove()
        {
            Object.Destroy(gameObject);
        }
        
        /// <summary>
        /// Activating or deactivating the object also decides whether a later moveTo tweens or
        /// jumps.
        /// </summary>
        public void setEnabled(bool enabled)
        {
            gameObject.SetActive(enabled);
        }


        public int getHeight()
        {
            return (int)RectTransform.sizeDelta.x;
        }

        public int getWidth()
        {
            return (int)RectTransform.sizeDelta.y;
        }

        /// <summary>
        /// Truncated anchored position; ShapedPile.Drop reads it as the drop point.
        /// </summary>
        public int getX()
        {
            return (int)RectTransform.anchoredPosition.x;
            
        }

        public int getY()
        {
            return (int)RectTransform.anchoredPosition.y;
        }

	    /// <summary>
	    /// Kills every tween whose target is this RectTransform. That covers both the move and the
	    /// rotation from moveTo, because both target the same component, so no tween runs on a
	    /// destroyed object.
	    /// </summary>
	    public void OnDestroy()
	    {
            DOTween.Kill(GetComponent<RectTransform>());
	    }
	    
    }
}
