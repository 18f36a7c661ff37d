/*
 * Presenter for the tube of drawn balls. Each call goes straight to the view, which holds the
 * animation and state.
 */
using com.selmeren.bingotournament.client.content.screens.game.view;
using com.selmeren.util;
using UnityEngine.UI;
using System.Collections.Generic;


namespace com.selmeren.bingotournament.client.content.screens.game
{
    sealed class BTBallsTube : Presenter<BTBallsTubeView>
    {

        public BTBallsTube()
        {
            view = BTBallsTubeView.Create(this);
        }

        public void NewBall(byte ball)
        {
            view.NewBall(ball);
        }

        public void Reset()
        {
            view.Reset();
        }

        /// <summary>
        /// Rebuilds the tube from a full list of balls, for example when a round is restored.
        /// </summary>
        public void Restore(List<byte> balls)
        {
            view.Restore(balls);
        }

        /// <summary>
        /// Passes on the number of balls left so the view can show the speed label.
        /// </summary>
        public void ShowSpeedLabel(int ballsLeft)
        {
            view.ShowSpeedLabel(ballsLeft);
        }

        public Graphic GetGameMessageLabel()
        {
            return view.GetGameMessageLabel();
        }
    }
}
