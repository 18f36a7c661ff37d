/*
 * Collapsible language picker for the room list. One LangButton is created, hidden, per language
 * as counts arrive and is later updated in place. Show always displays the active language's
 * button and shows the others only while expanded. Pressing the active button toggles expansion;
 * pressing another one asks the controller to make its language active. Cell size, row height and
 * the optional frame depend on the large flag and the number of buttons.
 */
using System.Collections.Generic;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.list.room.view {
    public class LanguageSelectorView : RectTransformPanel {
        [SerializeField]
        private Image frame;
        [SerializeField]
        private GridLayoutGroup grid;
        
        /// <summary>
        /// Keyed by language code; buttons are added but never removed.
        /// </summary>
        private Dictionary<string, LangButton> langButtons;
        private LanguageSelector controller;
        private bool expanded = false;
        private bool large;

        public static LanguageSelectorView Create(LanguageSelector controller, bool large) {
            var view = Env.GetPrefab2<LanguageSelectorView>("Room/LanguageSelectorView");
            view.controller = controller;
            view.large = large;
            view.langButtons = new Dictionary<string, LangButton>();
            view.gameObject.SetVisible(false);
            return view;
        }

        /// <summary>
        /// New languages get hidden buttons and known ones new counts. Show reruns only when the
        /// selector is already active, so a hidden selector stays hidden.
        /// </summary>
        public void UpdateView(Dictionary<string, int> langs) {
            foreach (var pair in langs) {
                if (!langButtons.ContainsKey(pair.Key)) {
                    var langButton = new LangButton(pair.Key, pair.Value, this);
                    langButton.peer.SetVisible(false);
                    langButtons.Add(pair.Key, langButton);
                }
                else {
                    langButtons[pair.Key].peer.setPlayers(pair.Value);
                }
            }
            if (gameObject.activeSelf) {
                Show();
            }
        }
        
        public void Collapse() {
            expanded = false;
            Show();
        }
        
        public void SwitchView() {
            expanded = !expanded;
            Show();
        }

        /// <summary>
        /// If the active language has no button, asks for "international" or else English. The
        /// lookup below then needs GetActiveLanguage to return a code that has a button, otherwise
        /// the dictionary indexer throws.
        /// </summary>
        public void Show() {
            if (!langButtons.ContainsKey(controller.GetActiveLanguage())) {
                if (langButtons.ContainsKey("international")) {
                    controller.SetActiveLanguage("international");
                }
                else {
                    controller.SetActiveLanguage(Locale.ENGLISH.getLanguage());
                }
            }
            var activeLangDialogButton = langButtons[controller.GetActiveLanguage()];
            activeLangDialogButton.peer.SetVisible(true);
            activeLangDialogButton.Active = true;
            activeLangDialogButton.peer.setBig(large);
            // Row height per button: 40 when large, 18 otherwise.
            int height;
            if (large) {
                height = 40;
                grid.cellSize = new Vector2(75,75);
            }
            else {
                height = 18;
                grid.cellSize = new Vector2(32,32);
            }
            foreach (var langButton in langButtons) {
                if (langButton.Key == controller.GetActiveLanguage()) {
                    continue;
                }
                var langDialogButton = langButton.Value;
                langDialogButton.peer.setBig(large);
                langDialogButton.Active = false;
                langDialogButton.peer.SetVisible(expanded);
            }
            
            if (frame != null) {
                frame.enabled = false;
                if (expanded) {
                    frame.enabled = true;
                    var rect = frame.GetComponent<RectTransform>();
                    // Example: large with 3 buttons puts the frame at y -120 with size 30 by 240;
                    // with a single button the offset and height are 0.
                    rect.anchoredPosition = new Vector2(rect.anchoredPosition.x, langButtons.Count > 1 ? -height * langButtons.Count : 0);
                    rect.sizeDelta = new Vector2(large ? 30 : 0, langButtons.Count > 1 ? height * 2 * langButtons.Count : 0);
                }
            }
            gameObject.SetVisible(true);
        }
        
        /// <summary>
        /// Presenter for one flag button; it creates its LangButtonView and places it under the
        /// child named "container".
        /// </summary>
        public class LangButton {
            public LangButtonView peer = null;
            public bool Active = false;
            private readonly string language;
            private readonly LanguageSelectorView view;

            public LangButton(string lang, int players, LanguageSelectorView view) {
                language = lang;
                this.view = view;
                peer = LangButtonView.Create(this, lang, players);
                peer.transform.SetParent(view.transform.FindChild("container"), false);
            }
            
            /// <summary>
            /// Pressing the active language toggles expansion; pressing any other language only
            /// asks the controller to switch to it.
            /// </summary>
            public void buttonFlagPressed() {
                if (Active) {
                    view.SwitchView();
                    return;
                }
                view.controller.SetActiveLanguage(language);
            }
        }
    }
}
