/*
 * Shows the opponent's card by forwarding numbers, marks, claims, resets and false-claim displays
 * to its view.
 */
using System.Collections;
using UnityEngine;
using com.selmeren.util;
using com.selmeren.bingotournament.client.content.screens.game.view.gamecard;
 
namespace com.selmeren.bingotournament.client.content.screens.game {
	sealed internal class BTOppCard : Presenter<BTOppCardView> {
		public BTOppCard() {
			view = BTOppCardView.Create(this);
		}
		
		public void Set(byte[][] data) {
			for (int i = 0; i < data.Length; i++) {
				for (int j = 0; j < data[i].Length; j++) {
					// The cell at row 2, column 2 is never written, so the view keeps whatever it
					// holds there.
					if (i != 2 || j != 2) {
						view.SetCell(i, j, data[i][j]);
					}
				}
			}
		}
		
		public void SetMarked(BitArray marked) {
			view.SetMarked(marked);
		}
		
		public void SetClaimed(BitArray claimed) {
			view.SetClaimed(claimed);
		}
		
		public void Reset() {
			view.Reset();
		}
		
		public void ShowFalseClaim(int duration) {
			view.ShowFalseClaim(duration);
		}
	}
}
