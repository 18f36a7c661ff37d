/*
 * Wraps the score confirmation prefab game/score_confirm. Show stores a confirm action and an
 * optional hide action; Hide or Confirm consumes them once and clears both, so stale callbacks
 * cannot run later. SetPosition places the dialog beside a world point, on the side facing the
 * screen centre.
 */
using com.selmeren.client;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using System;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class ScoreConfirmDialog : HybridPresenter<ScoreConfirm>
    {
        private Action confirmAction;
        private Action onHide;
        public ScoreConfirmDialog() : base("game/score_confirm")
        {
        }
        protected override void Init(ScoreConfirm view)
        {
            base.Init(view);

            view.Initialize(this);
        }
        public void Show(Action confirm, Action hide = null)
        {
            // Replaces any callbacks still stored from an earlier Show.
            confirmAction = confirm;
            onHide = hide;
            view.Show();
        }
        public void Hide()
        {
            view.Hide();
            if (onHide != null)
            {
                onHide();
            }
            onHide = null;
            confirmAction = null;
        }
        /// <summary>
        /// Runs only the confirm action; it does not hide the view and discards onHide without
        /// calling it.
        /// </summary>
        public void Confirm()
        {
            if (confirmAction != null)
            {
                confirmAction();
            }
            onHide = null;
            confirmAction = null;
        }
        public void ResetPosition()
        {
            View.RectTransform.anchoredPosition = new Vector2(0, 0);
            View.transform.SetLocalZ(0);
            View.RectTransform.localScale = Vector3.one;
        }
        /// <summary>
        /// Clears both callbacks without invoking either, then resets the view.
        /// </summary>
        public void DestroyAndReset()
        {
            confirmAction = null;
            onHide = null;
            view.Reset();
        }
        public void SetPosition(Vector3 position)
        {
            // Viewport x runs from 0 to 1 across the screen, so 0.5 or less means the point is in
            // the left half.
            bool left = Camera.main.WorldToViewportPoint(position).x <= 0.5;
            int i = left ? 1 : -1;
            // Shifts 100 scaled units toward the centre; for example, with Scale 1.5 a left-side
            // point moves 150 to the right.
            position.x = position.x + i * (100) * MyCanvasScaler.Scale;
            View.RectTransform.position = position;
            view.setFrameSide(left);
        }
    }
}
