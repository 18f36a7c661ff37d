/*
 * Holds the client-side state of one seated player: seat index, card, cup and die ids, rating
 * results, finish and leave flags, and a vote on starting a new round. init resets the round state
 * and derives all colour data from the seat index. The colour, avatar-background and card getters
 * therefore depend on init having run; before it, index is -1 and no card exists. init leaves
 * position, ratings and the won flag untouched, so those keep their values across rounds until set
 * again.
 */
using System;
using com.selmeren.util.support;
using com.selmeren.util;
using games.renranex.common;
using com.selmeren.client.data.player;

namespace games.renranex.client
{
	public class YAPlayer : BasicPlayer
	{
		/// <summary>
		/// Values for wantNewRoundStatus; init resets it to UNKNOWN_STATUS.
		/// </summary>
		public static readonly int UNKNOWN_STATUS = 0;
		public static readonly int WANT_NEW_ROUND = 1;
		public static readonly int DONT_WANT_NEW_ROUND = 2;

		/// <summary>
		/// Stays -1 until init assigns a seat, and getAvatarBackgroundFileName uses it directly as
		/// an array index.
		/// </summary>
		private int index = -1;
		private int position;
		private int newRating;
		private int deltaRating;
		private bool left;
		private int cupId;
		private int dieId;
		private int wantNewRoundStatus;
		private YACard card;
		private bool finished;
		private PlayerColor color;
		private string colorName;
		private Color colorAlpha;
		private Color colorDarker;
		private bool wonLatestPlayedGame;

		public YAPlayer(string name): base(name)
		{ }

		public YAPlayer(int id)
			: base(id)
		{ }

		public enum PlayerColor
		{
			Blue,
			Green,
			Orange,
			Purple
		}

		/// <summary>
		/// Looked up by seat index, so the entry order follows seats 0 to 3 and the array length
		/// bounds the valid indices.
		/// </summary>
		public static readonly string[] backNames = {
			"card_avatar_back_blue.png",
			"card_avatar_back_green.png",
			"card_avatar_back_pink.png",
			"card_avatar_back_orange.png"
		};

		/// <summary>
		/// Expects index 0 to 3; cupId and dieId default to 0 when omitted.
		/// </summary>
		public void init(int mode, int index, int cupId = 0, int dieId = 0)
		{
			wantNewRoundStatus = UNKNOWN_STATUS;
			// Mode 0 builds YACard(1, 0); any other mode, for example 2, builds YACard(3, 2). Each
			// init replaces the previous card.
			card = new YACard((mode == 0) ? 1 :
				3, mode);
			this.index = index;
			this.cupId = cupId;
			this.dieId = dieId;
			this.left = false;
			this.finished = false;

			Color c = null;
			// Only seats 0 to 3 set c, and the two lines after the switch read c, so index must be
			// in that range.
			switch (index)
			{
				case 0:
					c = Color.blue;
					color = PlayerColor.Blue;
					colorName = "blue";
					break;
				case 1:
					c = new Color(0x00a400); // green
					color = PlayerColor.Green;
					colorName = "green";
					break;
				case 2:
					c = new Color(0xa700d2); // purple
					color = PlayerColor.Purple;
					colorName = "purple";
					break;
				case 3:
					c = new Color(0xf33500); // orange
					color = PlayerColor.Orange;
					colorName = "orange";
					break;
			}
			// Keeps the seat colour's RGB but with alpha 48.
			colorAlpha = new Color(c.getRed(), c.getGreen(), c.getBlue(), 48);
			// Applies darker twice to get a deeper shade than one step would give.
			colorDarker = c.darker().darker();
		}

		public int getIndex()
		{
			return index;
		}

		public PlayerColor getColor()
		{
			return color;
		}

		public string getColorName()
		{
			return colorName;
		}

		public string getAvatarBackgroundFileName()
		{
			return backNames[index];
		}

		public Color getColorAlpha()
		{
			return colorAlpha;
		}

		public Color getColorDarker()
		{
			return colorDarker;
		}

		public YACard getCard()
		{
			return card;
		}

		public int getWantNewRoundStatus()
		{
			return wantNewRoundStatus;
		}

		public void setWantNewRoundStatus(int wantNewRoundStatus)
		{
			this.wantNewRoundStatus = wantNewRoundStatus;
		}

		public void setDeltaRating(int deltaRating)
		{
			this.deltaRating = deltaRating;
		}

		public void setNewRating(int newRating)
		{
			this.newRating = newRating;
		}

		public void setPosition(int position)
		{
			this.position = position;
		}

		public int getDeltaRating()
		{
			return deltaRating;
		}

		public int getNewRating()
		{
			return newRating;
		}

		public int getPosition()
		{
			return position;
		}

		/// <summary>
		/// Every key currently falls through to the base class.
		/// </summary>
		public override String getStatValue(int key)
		{
			switch(key)
			{
			default:
				return base.getStatValue(key);
			}
		}

		public bool isLeft()
		{
			return left;
		}

		public void setLeft(bool left)
		{
			this.left = left;
		}

		public int getCupId()
		{
			return cupId;
		}

		public void setCupId(int cupId)
		{
			this.cupId = cupId;
		}

		public int getDieId()
		{
			return dieId;
		}

		public void setDieId(int dieId)
		{
			this.dieId = dieId;
		}

		public bool isFinished()
		{
			return finished;
		}

		/// <summary>
		/// Only sets the flag; init is what clears it again.
		/// </summary>
		public void finish()
		{
			finished = true;
		}

		public void setWonLatestPlayedGame(bool wonLastGame)
		{
			wonLatestPlayedGame = wonLastGame;
		}

		public bool getWonLatestPlayedGame()
		{
			return wonLatestPlayedGame;
		}
	}
}
