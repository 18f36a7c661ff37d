/*
 * Fills a phone invite panel with localized text and connects its invite button to the
 * gift-request presenter; Init does all of the setup in one call.
 */
using com.selmeren.client.content.facebook.view;
using com.selmeren.client.data;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;

using TMPro;
using UnityEngine;
using UnityEngine.UI;

using System;

namespace com.selmeren.client.content.facebook.view {
    public class GameInvitePanelPhone : RectTransformPanel {
        [SerializeField]
        private Text description;
        [SerializeField]
        private TextMeshProUGUI buttonLabel;
        [SerializeField]
        private Button invite;
        [SerializeField]
        private TextMeshProUGUI counterText;

        public void Init(FBGiftRequests presenter) {
            description.text = Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUEST_INVITE_TEXT);
            buttonLabel.text = Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUEST_INVITE_BUTTON);
            // Each call to Init adds another listener, so Init should run once per panel, or one
            // click would call invite several times.
            invite.onClick.AddListener(() => { presenter.invite(); });

            // Both placeholders get zero, so a template like "<num>/<total>" would read "0/0".
            counterText.text = Env.GetString(DefaultKeySet.LB_FB_SEND_GIFT_DIALOG_PROGRESS).Replace("<num>", "0").Replace("<total>", "0");
        }
    }
}
