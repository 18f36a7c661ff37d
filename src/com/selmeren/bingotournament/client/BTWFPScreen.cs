using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client.content.screens.main.game.wfp;
using com.selmeren.client.content.screens.main.game.wfp.view;

namespace com.selmeren.bingotournament.client
{
	/// <summary> 
	/// implements search nested game player screen  for app  
	/// </summary>
	/// <seealso cref="WFPScreen"/>
	internal sealed class BTWFPScreen : WFPScreen
	{
		/// <summary>
		/// Behaviour comes from WFPScreen; this subclass only swaps in the tournament search view.
		/// </summary>
		public BTWFPScreen()
		{
		}

		/// <summary>
		/// Creates the lfp sreen
		/// </summary>
		protected override ILFPview CreateLfpScreen()
		{
			// Init and SetOpponent cast viewLFP to BTLFPScreen, which holds only because this
			// factory creates it.
			return new BTLFPScreen();
		}

		/// <summary>
		/// Init view
		/// </summary>
		public void Init()
		{
			((BTLFPScreen)viewLFP).Init();
		}

		/// <summary>
		/// Sets the opponent
		/// </summary>
		/// <param name="name">player name</param>
		/// <param name="exp">player exp</param>
		public void SetOpponent(string name, long exp)
		{
			((BTLFPScreen)viewLFP).SetOpponent(name, exp);
		}
	}
}
