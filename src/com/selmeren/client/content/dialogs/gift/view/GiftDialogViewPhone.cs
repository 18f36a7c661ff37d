/*
 * Serves as the root view of the gift overlay. It loads the prefab, holds the three sub-panels and
 * starts with all of them inactive. The presenter then calls one GiftOverlayView method to
 * activate and fill the matching panel. Sub-panels reach back through GetPresenter to close the
 * dialog and through GetGeneticGiftImage for the generic picture.
 */
using com.selmeren.client.content.dialogs.gift;
using com.selmeren.client.nio.cmd;
using com.selmeren.client.gui.ugui;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using com.selmeren.client.content.header.view;
using com.selmeren.client.data;
using com.selmeren.client.gui;
using com.selmeren.client.gui.scripts;

namespace com.selmeren.client.content.dialogs.gift.view
{
    public class GiftDialogViewPhone : InternalDialog3D, IGiftDialogView
    {
        public GiftDialogGenericGiftView genericGiftView;
        public GiftDialogDailyGiftView dailyGitView;
        public GiftDialogViewErrorPhone giftErrorView;

        private GiftDialog presenter;

        public static GiftDialogViewPhone Create(GiftDialog presenter)
        {
            // Deactivating the root and every panel keeps the overlay hidden until shown. It also
            // delays each panel's Awake until after its Create has run.
            GameObject go = (GameObject)Env.GetPrefab2("GiftOverlay/GiftOverlayView", false);
            GiftDialogViewPhone view = go.GetComponent<GiftDialogViewPhone>();
            view.presenter = presenter;
            view.gameObject.SetActive(false);
            view.genericGiftView.gameObject.SetActive(false);
            view.dailyGitView.gameObject.SetActive(false);
            view.giftErrorView.gameObject.SetActive(false);
            return view;
        }

        public void GiftOverlayViewDailyGift(SGifts.DailyGift msg)
        {

            dailyGitView.Create(this, msg);
        }

        public void GiftOverlayViewDailyGiftError(SGifts.DailyGiftError msg)
        {
            giftErrorView.Create(this, msg);
        }

        public void GiftOverlayViewGenericGift(SGifts.GenericGift msg)
        {
            genericGiftView.Create(this, msg);
        }

        public void SetGiftTimer(IGiftTimerView view)
        {

        }

        /// <summary>
        /// Returns the texture GiftDialog created for the generic gift; it is null unless that
        /// constructor ran.
        /// </summary>
        public Texture2D GetGeneticGiftImage()
        {
            return presenter.genericGiftTexture;
        }

        public GiftDialog GetPresenter()
        {
            return presenter;
        }

        public override bool keepOnReconnect()
        {
            return true;
        }
    }
}
