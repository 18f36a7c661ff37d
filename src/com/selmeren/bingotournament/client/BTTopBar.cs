/*
 * Top bar for the bingo lobby. BTTopBar is the presenter: it opens the feedback dialog and asks
 * the content pane for the friends list. BTTopBarView builds the bar, adds a "BTSubHeader" prefab
 * under it and connects the buttons to the presenter. The sub-header holds the feedback button and
 * the timed-gift object that the base TopBar reaches through GetGiftTimer.
 */
using com.selmeren.bingotournament.client.content;
using com.selmeren.bingotournament.client.content.screens.lobby;
using com.selmeren.client;
using com.selmeren.client.content;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.content.screens.main;
using com.selmeren.client.content.screens.main.lobby;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.phone;
using com.selmeren.client.phone.view;
using com.selmeren.nio;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.bingotournament.client
{
    sealed class BTTopBar : TopBar
    {
        private BTContentPane contentPane;

        /// <summary>
        /// The base constructor receives null; the content pane is kept here so the friends button
        /// can reach it.
        /// </summary>
        public BTTopBar(BTContentPane contentPane) : base(null)
        {
            this.contentPane = contentPane;
        }

        protected override TopBarView CreateView()
        {
            return BTTopBarView.Create(this);
        }

        public void OnFeedback()
        {
            var dialog = new FeedbackDialog();
            dialog.Show();
        }

        public void OnFriendsList()
        {
            contentPane.ShowFriendsList();
        }
    }

    sealed class BTTopBarView : TopBarView
    {

        [SerializeField]
        private Button friends;

        private BTTopBarSubHeaderView subheader;

        public static BTTopBarView Create(BTTopBar presenter)
        {
            // The sub-header is created, given the presenter so its feedback button is connected,
            // and attached as a child of the bar's RectTransform.
            BTTopBarView view = Create<BTTopBarView>(presenter);

            view.subheader = Env.GetPrefab2<BTTopBarSubHeaderView>("BTSubHeader");
            view.subheader.Init(presenter);
            view.RectTransform.AddChild(view.subheader.transform);

            view.friends.onClick.AddListener(presenter.OnFriendsList);

            return view;
        }

        /// <summary>
        /// The timed-gift object lives in the sub-header, not in the bar itself.
        /// </summary>
        public override GameObject GetGiftTimer()
        {
            return subheader.timedGift;
        }
    }

    sealed class BTTopBarSubHeaderView : RectTransformPanel
    {
        [SerializeField]
        private Button feedback;
        public GameObject timedGift;

        public void Init(BTTopBar topBar)
        {
            feedback.onClick.AddListener(topBar.OnFeedback);
        }
    }
}
