/*
 * Keeps a table of one-time tutorial hints keyed by name and sends them to the client for display.
 * The table exists only when hints are enabled and the listener says a tutorial is needed;
 * otherwise every public method returns at once. Showing a hint remembers it as the last hint.
 * Expiry marks a hint used and hides it if it is the one shown. markAsSkipped tells the listener
 * only once.
 */
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace com.selmeren.client.tutorial
{
	public abstract class AbstractHintEngine
	{
		protected internal Dictionary<string, SimpleHint> hints;
		private bool markTutorialForSkip;
		protected internal SimpleHint lastHint;

		protected internal abstract void createHints();

		/// <summary>
		/// createHints runs inside this constructor, before a subclass's own constructor body, so
		/// it can rely only on the subclass's field initialisers.
		/// </summary>
		protected internal AbstractHintEngine()
		{
			if (Env.GetBoolean(DefaultKeySet.ENABLE_HINTS) && Env.GetClient().listener.needToShowTutorial())
			{
				markTutorialForSkip = true;
				hints = new Dictionary<string, SimpleHint>();
				createHints();
			}
		}

		public virtual void tryToShow(string hintKey)
		{
			if (hints == null)
			{
				return;
			}

			// The indexer throws KeyNotFoundException for a key that was never added.
			tryToShow(hints[hintKey]);
		}

		protected internal virtual void tryToShow(SimpleHint hint)
		{
			// A used hint is not sent again, and lastHint is cleared so a later hideActiveHint
			// sends nothing.
			if (!hint.isUsed())
			{
				Env.GetClient().addMsg(hint);
				lastHint = hint;
			}
			else
			{
				lastHint = null;
			}
		}

		public virtual void hintExpired(string hintKey)
		{
			if (hints == null)
			{
				return;
			}

			hintExpired(hints[hintKey]);
		}

		protected internal virtual void hintExpired(SimpleHint hint)
		{
			if (!hint.isUsed())
			{
				hint.markAsUsed();
				if (hint == lastHint)
				{
					hideActiveHint();
				}
			}
		}

		public virtual void hideActiveHint()
		{
			if (hints == null)
			{
				return;
			}

			// The hide message goes out at most once per shown hint, because lastHint is cleared
			// after it.
			if (lastHint != null)
			{
				Env.GetClient().addMsg(Protocol.MUI_TUTORIAL_HIDE_HINT);
				lastHint = null;
			}
		}

		public virtual void markAsSkipped()
		{
			if (hints == null || !markTutorialForSkip)
			{
				return;
			}

			Env.GetClient().listener.markTutorialAsSkipped();
			markTutorialForSkip = false;
		}

		/// <summary>
		/// Unlike the public methods, these two do not check hints for null, so the table must
		/// exist when they are called.
		/// </summary>
		protected internal virtual bool isHintUsed(string hintKey)
		{
			return hints[hintKey].isUsed();
		}

		protected internal virtual void markHintAsUsed(string hintKey)
		{
			hints[hintKey].markAsUsed();
		}

		protected internal virtual void addHint(string hintKey, int arrowX, int arrowY, SwingConstants arrowPos, int arrowOffset, bool showOkButton, int timeBeforeShow, int timeToShow)
		{
			// The text key is LB_TUTORIAL_MSG_ plus the hint key; adding the same key again
			// replaces the earlier hint.
			SimpleHint hint = new SimpleHint(hintKey == null ? null : DefaultKeySet.LB_TUTORIAL_MSG_ + hintKey, arrowX, arrowY, arrowPos, arrowOffset, showOkButton, timeBeforeShow, timeToShow);
			hints[hintKey] = hint;
		}

		/// <summary>
		/// The used flag only goes one way; nothing here clears it.
		/// </summary>
		[Ignore]
		protected internal class SimpleHint : TutorialHint
		{
			private bool used;
			
			protected internal SimpleHint(string txtMessageKey, int arrowX, int arrowY, SwingConstants arrowPos, int arrowOffset, bool showOkButton, int timeBeforeShow, int timeToShow) : base(txtMessageKey, arrowX, arrowY, arrowPos, arrowOffset, showOkButton, timeBeforeShow, timeToShow)
			{
			}

			public virtual bool isUsed()
			{
				return used;
			}

			public virtual void markAsUsed()
			{
				used = true;
			}
		}
	}
}
