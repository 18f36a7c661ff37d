/*
 * Presents the gift overlay. Each constructor takes one of three messages (daily gift, daily gift
 * error, generic gift) and hands it to the view built by CreateView. The view is already usable in
 * the constructor bodies, because the base constructor runs first. Show and Hide tie the optional
 * timer, a static weak reference to the last shown dialog, and the follow-up new buddies
 * notification together.
 */
using com.selmeren.client.content.dialogs.gift.view;
using com.selmeren.client.nio.cmd;
using com.selmeren.util;
using System;
using com.selmeren.client.content.header;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using Logger = com.selmeren.util.Logger;

namespace com.selmeren.client.content.dialogs.gift
{
    public class GiftDialog : SimplePresenter<IGiftDialogView>
    {
        public Texture2D genericGiftTexture;
        /// <summary>
        /// Fixed at construction; tells Hide to open the new buddies view afterwards.
        /// </summary>
        private readonly bool needToShowNewBuddyNotify;

        private readonly GiftTimer giftTimer;
        /// <summary>
        /// Lets Show find the previously shown dialog without keeping it alive after it is gone.
        /// </summary>
        private static System.WeakReference<GiftDialog> weakRef;

        public GiftDialog(SGifts.DailyGift msg, bool needToShowNewBuddyNotify)
        {
            this.needToShowNewBuddyNotify = needToShowNewBuddyNotify;

            view.GiftOverlayViewDailyGift(msg);
        }

        public GiftDialog(SGifts.DailyGiftError msg, bool needToShowNewBuddyNotify)
        {
            this.needToShowNewBuddyNotify = needToShowNewBuddyNotify;
            view.GiftOverlayViewDailyGiftError(msg);
        }

        public GiftDialog(SGifts.GenericGift msg, bool needToShowNewBuddyNotify)
        {
            this.needToShowNewBuddyNotify = needToShowNewBuddyNotify;
            // Runs before the view is filled, because the generic view reads this texture through
            // GetGeneticGiftImage while building.
            getGenericGiftTexture(msg.headerImage);
            view.GiftOverlayViewGenericGift(msg);
        }

        protected override IGiftDialogView CreateView()
        {
            return GiftDialogViewPhone.Create(this);
        }

        public void getGenericGiftTexture(string headerImage)
        {
            // Creates a 446x120 transparent placeholder and passes it to LoadImageWWW as a
            // coroutine. The image therefore arrives after the dialog may already be on screen.
            genericGiftTexture = UIUtils.createTransparentTexture(446, 120, true);
            Env.StartCoroutine(Env.GetClient().LoadImageWWW(headerImage, genericGiftTexture, (w, h) => { }));
        }

        public void Show()
        {
            // With a timer, any earlier dialog still alive is hidden at once, and this one takes
            // its place in weakRef and is force-shown. Without a timer, the view's normal Show is
            // used.
            if (giftTimer != null)
            {
                GiftDialog previous;
                if (weakRef != null && weakRef.TryGetTarget(out previous))
                {
                    previous.Hide(true);
                }
                weakRef = new System.WeakReference<GiftDialog>(this);
                view.ForceShow();
            }
            else
            {
                view.Show();
            }
        }

        /// <summary>
        /// Disposes the timer first. It then either hides and disposes the view at once, or leaves
        /// that to HideAndDispose. The new buddies notification follows in both cases when
        /// requested.
        /// </summary>
        public void Hide(bool immediately = false)
        {
            if (giftTimer != null)
            {
                giftTimer.dispose();
            }
            if (immediately)
            {
                view.HideImmediately();
                view.Dispose();
            }
            else
            {
                view.HideAndDispose();
            }
            if (needToShowNewBuddyNotify)
            {
                Env.GetClient().contentPane.showNewBuddies();
            }
        }

    }

}
