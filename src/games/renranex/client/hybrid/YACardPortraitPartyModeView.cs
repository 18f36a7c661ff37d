using com.selmeren.client;
using com.selmeren.client.gui;
using games.renranex.common.cmd;
using TMPro;
using UnityEngine;

namespace games.renranex.client.hybrid
{
	/// <summary>
	/// Card view of the party table: beside the card it lists the round's three best players
	/// with their winnings, and the local player's place.
	/// </summary>
	public class YACardPortraitPartyModeView : YACardPortraitView {

		[SerializeField] private TextMeshProUGUI[] topNames;
		[SerializeField] private TextMeshProUGUI[] topScores;
		[SerializeField] private TextMeshProUGUI[] topBalances;
		[SerializeField] private TextMeshProUGUI placeNumber;
		[SerializeField] private TextMeshProUGUI placeExtension;

		public void InitTop3()
		{
			ResetTop3PlayersInfo();
			setMyPlace(0);
		}

		public void ResetTop3PlayersInfo()
		{
			for (int i = 0; i < topNames.Length; i++)
			{
				topNames[i].text = string.Empty;
				topScores[i].text = string.Empty;
			}
		}

		/// <summary>
		/// Rows past the end of the list are left empty.
		/// </summary>
		public void UpdateTop3Info(SYATop13Msg m)
		{
			ResetTop3PlayersInfo();
			if (m == null || m.records == null)
			{
				return;
			}
			for (int i = 0; i < topNames.Length && i < m.records.Length; i++)
			{
				topNames[i].text = m.records[i].name;
				topScores[i].text = m.records[i].score.ToString();
			}
		}

		/// <summary>
		/// The winnings of the place at index, 0 being the first place.
		/// </summary>
		public void updateBalances(int index, long amount)
		{
			topBalances[index].text = UIUtils.moneyToString(amount, false);
		}

		/// <summary>
		/// Places count from 1; 0 or less shows "-". Places 1 to 3 have their own suffix, 4 to 9
		/// share one and 10 and up have none.
		/// </summary>
		public void setMyPlace(int place)
		{
			if (place <= 0)
			{
				placeNumber.text = "-";
				placeExtension.text = " ";
			}
			else
			{
				placeNumber.text = place.ToString();
				if (place <= 3)
				{
					placeExtension.text = Env.GetString("LB_EXTENSION_" + place);
				}
				else if (place <= 9)
				{
					placeExtension.text = Env.GetString("LB_EXTENSION_TH");
				}
				else
				{
					placeExtension.text = string.Empty;
				}
			}
		}
	}
}
