/*
 * A tutorial hint message with the SC_TUTORIAL_HINT id. It carries a text key or full text, an
 * arrow point and side, an offset, whether an OK button shows, and show and hide delays. The
 * shorter constructors chain into the full one with a centred arrow, offset 0 and delays of -1.
 */
using System.Text;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.nio;
using com.selmeren.nio;

namespace com.selmeren.client.tutorial
{
	[Ignore]
	public class TutorialHint : Msg
	{
		public int arrowX;
		public int arrowY;
		public SwingConstants arrowPos;
		public int arrowOffset;
		public string txtMessageKey;
		/// <summary>
		/// When set, this text is shown instead of the text looked up by txtMessageKey.
		/// </summary>
		public string fullTxtlMessage;
		public bool showOkButton;
		public int timeBeforeShow;
		public int timeToShow;

		public TutorialHint() : base(Protocol.SC_TUTORIAL_HINT)
		{
		}

		/// <summary>
		/// CENTER matches none of the cases in TutorialHintOverlay.init, so such a panel sits at
		/// the given point with no arrow.
		/// </summary>
		public TutorialHint(string txtMessageKey, int x, int y, bool showOkButton) : this(txtMessageKey, x, y, SwingConstants.CENTER, 0, showOkButton)
		{
		}

		/// <summary>
		/// The -1 delays are not above zero. TutorialHintOverlay.showPanel treats such values as
		/// show at once, with no automatic hide.
		/// </summary>
		public TutorialHint(string txtMessageKey, int arrowX, int arrowY, SwingConstants arrowPos, int arrowOffset, bool showOkButton) : this(txtMessageKey, arrowX, arrowY, arrowPos, arrowOffset, showOkButton, -1, -1)
		{
		}

		public TutorialHint(string txtMessageKey, int arrowX, int arrowY, SwingConstants arrowPos, int arrowOffset, bool showOkButton, int timeBeforeShow, int timeToShow) : this()
		{
			this.txtMessageKey = txtMessageKey;
			this.arrowX = arrowX;
			this.arrowY = arrowY;
			this.arrowPos = arrowPos;
			this.arrowOffset = arrowOffset;
			this.showOkButton = showOkButton;
			this.timeBeforeShow = timeBeforeShow;
			this.timeToShow = timeToShow;
		}

		public virtual string getTxtMessage()
		{
			if (fullTxtlMessage != null)
			{
				return fullTxtlMessage;
			}

			return Env.GetString(txtMessageKey);
		}

		/// <summary>
		/// Appends each field as ",name=value" in the order the fields are declared.
		/// </summary>
		protected internal override void toStringImpl(StringBuilder @out)
		{
			@out.Append(",txtMessageKey=");
			@out.Append(txtMessageKey);
			@out.Append(",fullTxtlMessage=");
			@out.Append(fullTxtlMessage);
			@out.Append(",arrowX=");
			@out.Append(arrowX);
			@out.Append(",arrowY=");
			@out.Append(arrowY);
			@out.Append(",arrowPos=");
			@out.Append(arrowPos);
			@out.Append(",arrowOffset=");
			@out.Append(arrowOffset);
			@out.Append(",showOkButton=");
			@out.Append(showOkButton);
			@out.Append(",timeBeforeShow=");
			@out.Append(timeBeforeShow);
			@out.Append(",timeToShow=");
			@out.Append(timeToShow);
		}
	}
}
