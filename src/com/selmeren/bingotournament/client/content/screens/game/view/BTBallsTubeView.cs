/*
 * Shows drawn balls as a rolling row. NewBall and Restore only queue numbers; Update creates at
 * most one ball per frame, once the newest ball has grown far enough, and puts it at the head of
 * the list. Each spawn gives every ball a roll state by its position, and the ball at position
 * maxBallsCount rolls out and leaves the list. The view also shows a two-second speed or
 * balls-left label.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.gui.animation;
using com.selmeren.util;
using com.selmeren.util.support;
using com.selmeren.bingotournament.client.data;

namespace com.selmeren.bingotournament.client.content.screens.game.view {
    
    sealed internal class BTBallsTubeView : RectTransformPanel {
        
        [SerializeField]
        private RectTransform speedPanel;

        [SerializeField]
        private RectTransform ballsPanel;

        [SerializeField]
        private Graphic speedLabel;

        [SerializeField]
        private Graphic gameMessageLabel;

        [SerializeField]
        private int maxBallsCount;

        private BTBallsTube presenter;
        /// <summary>
        /// Keeps ball numbers in arrival order while spawning waits for checkReady.
        /// </summary>
        private readonly Queue<int> ballsToSpawn = new Queue<int>();

        private short ballSpeed;
        /// <summary>
        /// The head is the newest ball.
        /// </summary>
        private LinkedList<BTBallView> balls;

        public static BTBallsTubeView Create(BTBallsTube presenter) {
            BTBallsTubeView view = com.selmeren.client.Env.GetPrefab2<BTBallsTubeView>("Game/ball_tube");
            view.presenter = presenter;
            view.balls = new LinkedList<BTBallView>();
            return view;
        }

        void Update()
        {
            if (ballsToSpawn.Count > 0 && checkReady())
            {
                var ballView = BTBallView.Create(ballsToSpawn.Dequeue());
                ballView.RectTransform.SetParent(ballsPanel, false);
                balls.AddFirst(ballView);

                for (int i = 0; i < balls.Count; i++)
                {
                    if (i == 0) {
                        balls.Get(i).RollIn();
                    } else if (i == 1) {
                        balls.Get(i).RollFirst();
                    } else if (i == maxBallsCount) {
                        balls.Get(i).RollOut();
                        // The view is only taken out of the list here, not destroyed, so Reset no
                        // longer reaches it.
                        balls.Remove(balls.Get(i));
                    } else {
                        balls.Get(i).RollNext();
                    }
                }
            }
        }

        private bool checkReady() {
            if (balls.Count == 0) {
                return true;
            }
            
            var ball = balls.Get(0);
            if (ball != null) {
                // The next ball waits until the newest ball's x scale reaches 1.2, which spaces
                // spawns by its RollIn animation.
                return ball.transform.localScale.x >= 1.2f;    
            }
            
            return true;
        }

        public void NewBall(byte ball) {
            ballsToSpawn.Enqueue(ball);
        }

        public void ShowSpeedLabel(int ballsLeft) {
            float appearTimeSec = 2f;
            // A negative count selects the speed-increased text; otherwise <amount> in the
            // balls-left text is replaced by the count. Each call schedules its own hide after 2
            // s.
            speedLabel.SetText((ballsLeft >= 0) ? 
                com.selmeren.client.Env.GetString(BTKeySet.LB_BALLS_LEFT).Replace("<amount>", ballsLeft.ToString()) :
                com.selmeren.client.Env.GetString(BTKeySet.LB_BALL_SPEED_INCREASED));
            speedPanel.SetVisible(true);
            TweenMax.delayedCall(appearTimeSec, () => {
                speedPanel.SetVisible(false);
            });
        }

        public void Reset() {
            foreach (BTBallView ball in balls) {
                Destroy(ball.gameObject);
            }
            balls.Clear();
            // Clearing the queue drops balls that have not spawned yet.
            ballsToSpawn.Clear();
            ballSpeed = 0;
        }

        public void Restore(List<byte> balls) {
            // Replays only the last maxBallsCount balls of the list through the normal spawn
            // queue.
            for (int i = System.Math.Max(0, balls.Count - maxBallsCount); i < balls.Count; i++) {
                // Example: 40 balls with maxBallsCount 5 queue indices 35 to 39.
                ballsToSpawn.Enqueue(balls[i]);
            }
        }

        public Graphic GetGameMessageLabel() {
            return gameMessageLabel;
        }
    }
}
