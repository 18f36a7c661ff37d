/*
 * Presenter for the board that lights up every drawn ball number from 1 to 75.
 */
using com.selmeren.bingotournament.client.content.screens.game.view;
using com.selmeren.util;
using System.Collections.Generic;

namespace com.selmeren.bingotournament.client.content.screens.game
{
    sealed class BTBallOverview : Presenter<BTBallOverviewView>
    {
        public BTBallOverview()
        {
            view = BTBallOverviewView.Create(this);
        }

        public void SetBall(int ball)
        {
            view.setBall(ball, true);
        }

        /// <summary>
        /// Clears the board first, so after a restore only the listed balls are lit.
        /// </summary>
        public void SetBalls(List<byte> balls)
        {
            Reset();
            foreach (var ball in balls)
            {
                view.setBall(ball, true);
            }
        }

        /// <summary>
        /// Turns off all 75 numbers one by one, 1 through 75.
        /// </summary>
        public void Reset()
        {
            for (int i = 1; i <= 75; i++)
            {
                view.setBall(i, false);
            }
        }
    }
}
