/*
 * Builds a text-only phone notification card. CreateView takes the component from the prefab,
 * links it to the Notify presenter and makes the close button call hideNotify. Title, Action and
 * Message stay public so callers can fill them. It returns INotifyView, so the subclasses'
 * factories cast the result back.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

namespace com.selmeren.client.content.notify.view
{
    public class NotifyInfoViewPhone : NotifyViewPhone
    {
        [SerializeField]
        private Button CloseButton = null;

        [SerializeField]
        public TextMeshProUGUI Title = null;

        [SerializeField]
        public TextMeshProUGUI Action = null;

        [SerializeField]
        public TextMeshProUGUI Message = null;

        /// <summary>
        /// The result is always a NotifyInfoViewPhone, even when a subclass factory calls this.
        /// </summary>
        public static INotifyView CreateView(Notify presenter)
        {
            GameObject prefab = Env.GetPrefab2("NotifyInfo", false).gameObject;
            var view = prefab.GetComponent<NotifyInfoViewPhone>();
            view.viewPresenter = presenter;

            view.CloseButton.onClick.AddListener(delegate
            {
                presenter.hideNotify();
            });

            return view;
        }
    }
}
