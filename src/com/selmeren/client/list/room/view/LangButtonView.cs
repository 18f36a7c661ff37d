/*
 * Button for one language in the room-list selector, with small and large flag variants. Both
 * variants share one press handler and show the same player count, and setBig makes exactly one of
 * them visible.
 */
using com.selmeren.client.data;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public class LangButtonView : MonoBehaviour {
        [SerializeField] 
        private TextMeshProUGUI labelLang;
        [SerializeField]
        private TextMeshProUGUI labelPlayers;
        [SerializeField]
        private TextMeshProUGUI labelPlayersBig;
        [SerializeField]
        private Button buttonFlagBig;
        [SerializeField]
        private Button buttonFlag;

        public static LangButtonView Create(LanguageSelectorView.LangButton presenter, string lang, int players) {
            var view = Env.GetPrefab2<LangButtonView>("Room/LangButtonView");
            var img = view.buttonFlag.GetComponent<MultiImage>();
            // Sprite names use the upper-cased code, e.g. "de" gives "button_small_region_DE" here
            // and "button_region_DE" for the large variant.
            img.SetSpriteName("button_small_region_" + lang.ToUpper());
            view.buttonFlag.onClick.AddListener(presenter.buttonFlagPressed);

            var img2 = view.buttonFlagBig.GetComponent<MultiImage>();
            img2.SetSpriteName("button_region_" + lang.ToUpper());
            view.buttonFlagBig.onClick.AddListener(presenter.buttonFlagPressed);

            view.labelPlayers.text = players.ToString();
            view.labelPlayersBig.text = players.ToString();
            // "international" gets a localized label instead of a locale display name.
            view.labelLang.text = lang != "international" ? Locale.GetInstance(lang).getDisplayLanguage() : Env.GetString(DefaultKeySet.LB_INTERNATIONAL);
            return view;
        }

        public void setBig(bool b) {
            buttonFlagBig.SetVisible(b);
            buttonFlag.SetVisible(!b);
        }
        
        public void setPlayers(int players) {
            labelPlayers.text = players.ToString();
            labelPlayersBig.text = players.ToString();
        }
    }
}
