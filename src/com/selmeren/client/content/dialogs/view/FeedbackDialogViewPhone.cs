/*
 * Phone feedback dialog: Create loads the Main/FeedbackDialog prefab, sets the localized title and
 * subtitle, forwards submit and close clicks to the presenter and returns the view as
 * IInternalDialog.
 */
using System.Text;
using UnityEngine;
using com.selmeren.client.data.player;
using com.selmeren.client.gui;
using com.selmeren.client.gui.ugui;
using UnityEngine.UI;
using TMPro;
using com.selmeren.util;
using com.selmeren.client.data.tracking.aws;

namespace com.selmeren.client.content.dialogs.view
{
    public sealed class FeedbackDialogViewPhone : InternalDialog3D
    {
        [SerializeField]
        private TextMeshProUGUI title;
        [SerializeField]
        private Text subtitle;
        [SerializeField]
        private Text message;
        [SerializeField]
        private Button submit;
        [SerializeField]
        private Button close;

        private FeedbackDialog presenter;

        public static IInternalDialog Create(FeedbackDialog presenter)
        {
            var view = Env.GetPrefab2("Main/FeedbackDialog", false)
                .GetComponent<FeedbackDialogViewPhone>();

            view.presenter = presenter;
            view.title.text = Env.GetString(data.DefaultKeySet.LB_FEEDBACK_DIALOG_TITLE);
            view.subtitle.text = Env.GetString(data.DefaultKeySet.LB_FEEDBACK_DIALOG_SUBTITLE);
            // The message text is read when submit is clicked, not at creation, so the presenter
            // receives whatever the user has typed by then.
            view.submit.onClick.AddListener(() => presenter.OnSubmit(view.message.text));
            view.close.onClick.AddListener(presenter.OnClose);

            return view;
        }
    }
}
