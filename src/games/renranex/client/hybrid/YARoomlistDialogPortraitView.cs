/*
 * Portrait room list view with a language flag button, classic and party toggles and a list label,
 * all wired and labelled in Create. The toggles reflect the mode set by SetPartyMode, and closing
 * the dialog is tracked after the base close runs.
 */
using System;
using com.selmeren.client;
using com.selmeren.client.data;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.list.room;
using com.selmeren.client.list.room.view;
using com.selmeren.util;
using games.renranex.client.list.room;
using UnityEngine;
using UnityEngine.UI;

namespace games.renranex.client.hybrid
{
    public class YARoomlistDialogPortraitView : YARoomlistDialogView
    {
        [SerializeField] private Button buttonLanguage;
        [SerializeField] private MultiImage flags;
        [SerializeField] private ToggleButtonGroup toggleGroup;
        [SerializeField] private ToggleObject classic;
        [SerializeField] private ToggleObject party;

        [SerializeField] private Graphic roomListLabel;

        public YARoomlistDialogPortraitView()
        {
        }

        public static RoomlistDialogView Create(YARoomlistDialogPortrait presenter)
        {
            var view = (YARoomlistDialogPortraitView)YARoomlistDialogView.Create(presenter);

            // The language button calls back into the presenter.
            view.buttonLanguage.onClick.AddListener(new UnityEngine.Events.UnityAction(presenter.OnButtonLanguage));

            view.classic.SetText(Env.GetString("LB_NORMAL_MODE"));
            view.party.SetText(Env.GetString("LB_PARTY_MODE"));
            view.roomListLabel.SetText(Env.GetString(DefaultKeySet.LB_ROOMLIST));

            return view;
        }

        /// <summary>
        /// Left empty, so the classic and party toggles keep whatever interactable state they
        /// already have.
        /// </summary>
        protected override void SetButtonsInteractable(bool classic, bool party)
        {
        }

        public override void SetPartyMode(bool isParty)
        {
            toggleGroup.ForceToggleActive(!isParty ? classic : party);
        }

        public void UpdateLanguageButton(string language)
        {
            // The sprite name is built from the upper-cased language; for example, "en" gives
            // "button_region_EN". Array.Find returns null when no flag sprite has that name, and
            // that null is passed on to SetSpriteName.
            string imageName = "button_region_" + language.ToUpper();
            string spriteName = Array.Find(flags.GetSpritesNames(), 
                delegate (string sprite)
                {
                    return sprite == imageName;
                });

            flags.SetSpriteName(spriteName);
        }

        public override bool IsFullScreen()
        {
            return true;
        }

        protected override void ButtonClosePressed()
        {
            base.ButtonClosePressed();
            TrackerAWS.SimpleEvent(Evt.CLOSE, EvtLoc.ROOM_LIST);
        }
    }
}
