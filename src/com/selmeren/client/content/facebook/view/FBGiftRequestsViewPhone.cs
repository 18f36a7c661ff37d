/*
 * Keeps one on-screen panel for each pending gift request, under a shared container, together with
 * a progress counter and an optional invite panel. The presenter must be set first, because each
 * new request panel and the invite panel are built with it. Requests arrive one at a time or in
 * batches and leave one at a time or all at once through Clear. Every change ends in update(),
 * which decides whether the invite panel shows and rewrites the counter from the remaining panel
 * count and the largest count seen so far.
 */
using System;
using System.Collections.Generic;
using com.selmeren.client.content.dialogs;
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.client.content.facebook.data;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.content.facebook.view
{
    public class FBGiftRequestsViewPhone :RectTransformPanel, IFBGiftRequestsView
    {

        [SerializeField]
        private RectTransform container;

        [SerializeField]
        private TextMeshProUGUI counterLabel;

        [SerializeField]
        private GameInvitePanelPhone invitePanel;

        [SerializeField]
        private Image invitePanelIcon;

        [SerializeField]
        private TextMeshProUGUI title;
        
        protected FBGiftRequests presenter;
        protected List<FBRequestPanelPhone> requestPanels = new List<FBRequestPanelPhone>();
        /// <summary>
        /// Highest panel count seen so far, so it never drops as requests are handled; Clear
        /// empties the list but leaves this value as it is.
        /// </summary>
        private int total;

        public void SetPresenter(FBGiftRequests presenter)
        {
            this.presenter = presenter;
            invitePanel.Init(presenter);
        }

        public void SetTitle(string text)
        {
            title.text = text;
        }

        public void Show()
        {
            gameObject.SetActive(true);
        }

        public void Hide()
        {
            invitePanelIcon.gameObject.SetActive(false);
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Each request is added without a layout pass, and update() runs once at the end, even for
        /// an empty list.
        /// </summary>
        public void addRequests(List<FBRequest> requests)
        {
            foreach (FBRequest request in requests)
            {
                addRequest(request, false);
            }
            update();
        }

        private void addRequest(FBRequest request, bool updateLayout = true)
        {
            // A null request creates no panel, but update() still runs when updateLayout is true.
            if (request != null)
            {
                // Duplicates are found by reference equality on the request, so a request already
                // shown gets no second panel and no update.
                foreach (FBRequestPanelPhone requestPanel in requestPanels)
                {
                    if (requestPanel.request == request)
                    {
                        return;
                    }
                }
                FBRequestPanelPhone panel = FBRequestPanelPhone.Create(request, presenter);
                // Passing false keeps the panel's local layout values under the container instead
                // of keeping its world position.
                panel.RectTransform.SetParent(container, false);
                requestPanels.Add(panel);
            }
            if (updateLayout)
            {
                update();
            }
        }

        public void removeRequest(FBRequest request)
        {
            for (int i = 0; i < requestPanels.Count; i++)
            {
                // Only the first panel holding this request is removed; if none matches, nothing
                // changes and no update runs.
                if (requestPanels[i].request == request)
                {
                    Destroy(requestPanels[i].gameObject);
                    requestPanels.RemoveAt(i);
                    update();
                    
                    return;
                }
            }
        }

        public void Lock()
        {
            WaitingDialog.ShowOnTop();
            counterLabel.gameObject.SetActive(false);
        }

        public void Unlock()
        {
            WaitingDialog.Hide();
            counterLabel.gameObject.SetActive(true);
        }

        public void Clear()
        {
            for (int i = 0; i < requestPanels.Count; i++)
            {
                // Skips entries whose Unity object has already been destroyed elsewhere, since
                // Unity's overloaded null check reports them as null.
                if (requestPanels[i] != null && requestPanels[i].gameObject != null)
                {
                    Destroy(requestPanels[i].gameObject);
                }
            }
            requestPanels.Clear();
            update();
        }
        
        void update()
        {
            // The invite panel and icon show only when no requests remain and the invitation
            // setting is on; a missing setting counts as off.
            if (requestPanels.Count > 0 || !(bool)Env.GetBoolean(DefaultKeySet.ENABLE_FACEBOOK_INVITATION, false))
            {
                invitePanel.gameObject.SetActive(false);
                invitePanelIcon.gameObject.SetActive(false);
            }
            else
            {
                invitePanel.gameObject.SetActive(true);
                invitePanelIcon.gameObject.SetActive(true);
            }

            int todo = requestPanels.Count;
            total = Math.Max(todo, total);

            counterLabel.text = ((string)Env.GetString(DefaultKeySet.LB_FB_GIFT_REQUEST_PROGRESS))
                .Replace("<num>", (total - todo).ToString()).Replace("<total>", total.ToString());
        }
    }
}
