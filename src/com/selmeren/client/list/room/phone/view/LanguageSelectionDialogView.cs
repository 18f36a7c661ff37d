/*
 * Unity views for the phone language dialog: a row per language and the dialog that holds the
 * rows. Rows are created once per language and afterwards only get new player counts. In
 * single-language mode all toggles share one ToggleGroup, so turning one on turns the others off.
 * Any toggle change rechecks whether Select may be pressed. Select copies every row to the
 * presenter and applies; hiding resets the toggles from the presenter, so unapplied changes are
 * dropped.
 */
using System.Collections.Generic;
using com.selmeren.client.data;
using com.selmeren.client.gui.scripts;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.phone.view {
    /// <summary>
    /// One language row with a label, player count, flag and toggle; every toggle change is
    /// forwarded to the dialog view.
    /// </summary>
    public class LanguageListElementView : MonoBehaviour, IView {
        [SerializeField] 
        private TextMeshProUGUI labelLang;
        [SerializeField] 
        private TextMeshProUGUI labelPlayers;
        [SerializeField] 
        private Toggle toggle;
        [SerializeField] 
        private Image iconFlag;
        [SerializeField] 
        private Sprite[] flags;
        public string Language { get; private set; }

        private LanguageSelectionDialogView languageView;

        public bool Selected {
            get { return toggle.isOn; }
            set { toggle.isOn = value; }
        }

        public int Players {
            set { labelPlayers.text = value.ToString(); }
        }

        /// <summary>
        /// Clicking anywhere on the row flips the toggle, which fires onValueChanged just as a
        /// direct toggle click would.
        /// </summary>
        public static LanguageListElementView Create(LanguageSelectionDialogView languageView) {
            var prefab = Env.GetPrefab2("Room/RowLanguage", false);
            var view = prefab.GetComponent<LanguageListElementView>();
            view.languageView = languageView;
            view.toggle.onValueChanged.AddListener(view.toggleValueChanged);
            view.gameObject.AddComponent<PointerClickDispatcher>().OnClick += data => {
                 view.toggle.isOn = !view.toggle.isOn;
            };
            
            return view;
        }

        public void InitParams(string language, int players, bool active) {
            Language = language;
            // "international" is not a locale code, so it gets a localized string; other codes are
            // shown by their locale display name.
            labelLang.text = language != "international" ? Locale.GetInstance(language).getDisplayLanguage() : Env.GetString(DefaultKeySet.LB_INTERNATIONAL);
            labelPlayers.text = players.ToString();
            toggle.isOn = active;
            // For example, language "de" looks for a sprite named "icon_flag_de_mediumextra"; if
            // none matches, Array.Find yields null and the image has no sprite.
            iconFlag.sprite = System.Array.Find(flags, sprite => sprite.name == "icon_flag_"+language + "_mediumextra");
        }
        
        void toggleValueChanged(bool b) {
            languageView.CheckToggles();
        }

        public Toggle getToggle() {
            return toggle;
        }
    }
    
    public class LanguageSelectionDialogView : InternalDialog3D {
        [SerializeField]
        private RectTransform content;
        [SerializeField]
        private Button buttonClose;
        [SerializeField]
        private Button buttonSelect;
        [SerializeField]
        private TextMeshProUGUI header;
        
        private List<LanguageListElementView> listElements;
        private ToggleGroup toggleGroup;
        LanguageSelectionDialog presenter;
        
        /// <summary>
        /// The ToggleGroup is added only in single-language mode; this works because the presenter
        /// sets allowMultipleLanguages before it creates the view.
        /// </summary>
        public static LanguageSelectionDialogView Create(LanguageSelectionDialog presenter) {
            var prefab = Env.GetPrefab2("Room/LanguageSelectionDialog", false);
            var view = prefab.GetComponent<LanguageSelectionDialogView>();
            view.presenter = presenter;
            view.listElements = new List<LanguageListElementView>();
            view.header.text = Env.GetString(DefaultKeySet.LB_REGION);
            view.buttonClose.onClick.AddListener(view.buttonClosePressed);
            view.buttonSelect.onClick.AddListener(view.buttonSelectPressed);
            view.buttonSelect.GetComponentInChildren<TextMeshProUGUI>().text = Env.GetString(DefaultKeySet.LB_SELECT);

            if (!presenter.allowMultipleLanguages) {
                view.toggleGroup = view.gameObject.AddComponent<ToggleGroup>();
            }
            return view;
        }

        /// <summary>
        /// Rows are matched by language code; a known language only gets its player count updated
        /// and keeps its toggle state.
        /// </summary>
        public void AddRaw(string language, int players, bool isOn) {
            var found = listElements.Find(e => e.Language == language);
            if (found == null) {
                var view = LanguageListElementView.Create(this);
                view.InitParams(language, players, isOn);
                view.transform.SetParent(content, false);
                if (!presenter.allowMultipleLanguages) {
                    view.getToggle().group = toggleGroup;
                }
                listElements.Add(view);   
            }
            else {
                found.Players = players; 
            }
        }

        /// <summary>
        /// Refreshes the Select button first, so it matches the current toggles when the dialog
        /// appears.
        /// </summary>
        public void Show(bool onTop = false) {
            CheckToggles();
            if (onTop) {
                Env.ShowDialogOnTop(this);
            } else {
                Env.ShowDialog(this);
            }
        }

        public override bool CanHideByHotKey() {
            return true;
        }

        /// <summary>
        /// Restores every toggle from the presenter's stored flags; PrepareToHide calls this, so
        /// toggles changed without pressing Select are reverted.
        /// </summary>
        public void Reset() {
            foreach (var elementView in listElements) {
                elementView.Selected = presenter.languages.Get(elementView.Language);
            }
        }

        public override void PrepareToHide() {
            Reset();
        }

        void buttonClosePressed() {
            presenter.Hide();
        }

        /// <summary>
        /// All flags must be written before ApplyChanges, because that call reads the active
        /// language from the presenter's map.
        /// </summary>
        void buttonSelectPressed() {
            foreach (var elementView in listElements) {
                presenter.SetLanguage(elementView.Language, elementView.Selected);
            }
            presenter.ApplyChanges();
        }

        /// <summary>
        /// Select is enabled only when at least one row is on; with no rows it stays disabled.
        /// </summary>
        public void CheckToggles() {
            var selected = false;
            foreach (var elementView in listElements) {
                selected |= elementView.Selected;
            }
            buttonSelect.interactable = selected;
        }
    }
}
