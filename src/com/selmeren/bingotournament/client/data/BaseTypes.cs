/*
 * Declares the data the bingo-tournament client works with: false-claim kinds and punishments,
 * game phases, a five-row bingo card, a player's tournament with its per-stage opponent history,
 * and the settings that define a tournament's stages, payouts and phases. Every nio Serializable
 * class has a parameterless constructor. CollectionType and MapType attributes name the element
 * types of the lists and the dictionary. A Tournament points to its TournamentSettings through
 * settingsId, and views look the settings up by that id.
 */
using System;
using System.Collections.Generic;
using System.Text;

using com.selmeren.nio;

namespace com.selmeren.bingotournament.client.data
{
	public sealed class FalseClaim
	{
		public enum Type:int
		{
			none,
			nothingToClaim,
			wrongNumberMarked,
			claimedNumberUnmarked
		}

		/// <summary>
		/// Indexed by the int value of Type, so its order must stay none, nothingToClaim,
		/// wrongNumberMarked, claimedNumberUnmarked; none maps to a key whose default text is
		/// empty.
		/// </summary>
		public static string[] TypeStr = new String []
		{	
			BTKeySet.LB_FALSE_CLAIM_NONE,
			BTKeySet.LB_FALSE_CLAIM_NOTHING_TO_CLAIM,
			BTKeySet.LB_FALSE_CLAIM_WRONG_NUMBER_MARKED,
			BTKeySet.LB_FALSE_CLAIM_CLAIMED_NUMBER_UNMARKED
		};

		public enum PunishType:int
		{
			doNothing,
			unmarkAll,
			unmarkIncorrect
		}
	}

    [com.selmeren.nio.Serializable]
    public sealed class Phase
    {
        public enum Type:int
		{
            main,
            extra,
            overtime
        }

        public byte balls;
        public short speed;
        public Type type;
        public bool combine;

        public Phase()
        {
        }

        /// <summary>
        /// Leaves combine false.
        /// </summary>
        public Phase(byte balls, short speed, Type type)
        {
            this.balls = balls;
            this.speed = speed;
            this.type = type;
        }

    }


	[com.selmeren.nio.Serializable]
	public sealed class TBingoCard
	{
		public long dbid;

		public byte[][] data;
		public int claimed;

		public TBingoCard()
		{
			// Only the outer array of 5 rows exists; each row must be assigned before set or
			// toString reaches it.
			data = new byte[5][];
		}

		public void set(int row, int colmn, int n)
		{
			// Non-positive numbers are ignored except at the centre cell (2,2), which also takes
			// 0, so set(0,0,0) leaves that cell as it was.
			if (n > 0 || (row == 2 && colmn == 2))
				data[row][colmn] = (byte)n;
		}

		public String toString()
		{
			System.Text.StringBuilder sb = new System.Text.StringBuilder(71);

			// Output is row by row with commas and no leading comma: rows {1,2} and {3} with the
			// rest empty give 1,2,3.
			for (int ii = 0; ii < data.Length; ii++)
			{
				for (int jj = 0; jj < data[ii].Length; jj++)
				{
					if (ii != 0 || jj != 0)
					{
						sb.Append(',');
					}
					sb.Append(data[ii][jj]);
				}
			}

			return sb.ToString();
		}
    }


    [com.selmeren.nio.Serializable]
    public sealed class Tournament
    {
        [com.selmeren.nio.Serializable]
        public class Stage
        {
            public byte id;
            /// <summary>
            /// Marked NonSerialized, like Tournament.participantId.
            /// </summary>
            [NonSerialized]
            public long participantId;
      
            public int createTime;
            public int opponentUID;
            public string opponentName;
            public long opponentExp;

            public Stage()
            {
            }

            public Stage(byte id, long participantId, int opponentUID, int createTime)
            {
                this.id = id;
                this.participantId = participantId;
                this.opponentUID = opponentUID;
                this.createTime = createTime;
            }
        }

        public long id;
        public int settingsId;
		[NonSerialized]
		public long participantId;
		public long gsid;
        public byte currentStage;
        public int createTime;
        public int lastTimePlayed;

        [CollectionType(Type = typeof(Stage))]
        public List<Stage> history;

        /// <summary>
        /// Leaves history null, unlike the other two constructors, which start it empty.
        /// </summary>
        public Tournament()
        {
        }

        /// <summary>
        /// Opens at stage 0, with lastTimePlayed equal to createTime.
        /// </summary>
        public Tournament(long id, int settingsId, long participantId, int createTime)
        {
            this.id = id;
            this.settingsId = settingsId;
			this.participantId = participantId;
            this.createTime = createTime;
            this.lastTimePlayed = createTime;
            currentStage = 0;
            history = new List<Stage>();
        }

        public Tournament(long id, int settingsId, long participantId, long gsid, byte currentStage, int createTime, int lastTimePlayed)
        {
            this.id = id;
            this.settingsId = settingsId;
			this.participantId = participantId;
			this.gsid = gsid;
            this.currentStage = currentStage;
            this.createTime = createTime;
            this.lastTimePlayed = lastTimePlayed;
            history = new List<Stage>();
        }

        public byte CurrentStage
        {
            get { return currentStage; }
            set { currentStage = value; }
        }
    }

	[com.selmeren.nio.Serializable]
	public sealed class TournamentSettings
	{
		public enum Status
		{
			active,
			hidden,
			closed
		}

		public int id;
		/// <summary>
		/// An int; views append it to the LB_ prefix to build the label key.
		/// </summary>
		public int name;
		public byte sortId;
		public Status status;
		public long stake;
		public byte stages;
		/// <summary>
		/// Keyed by 1-based stage number: views read key i+1 for stage index i, and key stages for
		/// the final prize.
		/// </summary>
		[MapType(KeyType = typeof(byte), ValueType = typeof(long))]
		public Dictionary<byte, long> payouts;
		public Boolean scrambledNumbers;
		public WinType winType;
		
		public FalseClaim.PunishType falseClaimPunishType;
		public int incorrectBallPenalty;
		public double wrongClaimMultiplier;
		[CollectionType(Type = typeof(Phase))]
		public List<Phase> phases;
	}
}
