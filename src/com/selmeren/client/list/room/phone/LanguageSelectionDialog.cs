/*
 * Phone-layout language chooser that keeps a map from language code to selected flag. The map is
 * seeded with the system's supported locale, marked selected. Update sums players per language
 * from the room list, adds unseen languages as unselected and sends one row per language to the
 * view. The view writes each row's toggle back through SetLanguage and then calls ApplyChanges,
 * which raises LanguageChanged with the active language and hides the dialog.
 */
using System.Collections.Generic;
using com.selmeren.client.data.room;
using com.selmeren.client.list.room.phone.view;
using com.selmeren.util;
using com.selmeren.util.support;
using UnityEngine;

namespace com.selmeren.client.list.room.phone {
    public class LanguageSelectionDialog : Presenter<LanguageSelectionDialogView>, ILanguageSelector {
        /// <summary>
        /// Entries are only added or overwritten, never removed, so a language stays listed after
        /// its rooms disappear.
        /// </summary>
        public Dictionary<string, bool> languages { get; private set; }
        public bool allowMultipleLanguages { get; private set; }
        private event LanguageChangedHandler onLanguageChanged;
        
        public event LanguageChangedHandler LanguageChanged {
            add { onLanguageChanged += value; }
            remove { onLanguageChanged -= value; }
        }

        public LanguageSelectionDialog(bool allowMultipleLanguages) {
            this.allowMultipleLanguages = allowMultipleLanguages;
            var systemLanguage = Locale.SystemLanguageToSupportedLocale().getLanguage();
            languages = new Dictionary<string, bool>{{systemLanguage, true}};
            SetLanguage(systemLanguage, true);
            view = LanguageSelectionDialogView.Create(this);
        }
        
        /// <summary>
        /// Rooms with a null lang are skipped. For example, rooms en with 3 players, en with 5 and
        /// de with 2 give en 8 and de 2. Each language's selection comes from languages, so
        /// existing choices survive the update.
        /// </summary>
        public void Update(List<Room> rooms) {
            var langs = new Dictionary<string, int>();
            foreach (var room in rooms) {
                if (room.lang == null) {
                    continue;
                }
                if (!langs.ContainsKey(room.lang)) {
                    if (!languages.ContainsKey(room.lang)) {
                        languages.Add(room.lang, false);
                    }
                    langs.Add(room.lang, room.players);
                    continue;
                }
                langs[room.lang] += room.players;
            }
            
            foreach (var pair in langs) {
                view.AddRaw(pair.Key, pair.Value, languages.Get(pair.Key));
            }
        }
        
        /// <summary>
        /// Adds the language when absent, otherwise overwrites its flag.
        /// </summary>
        public void SetLanguage(string language, bool active) {
            languages[language] = active;
        }

        public RectTransform GetView() {
            return null;
        }

        /// <summary>
        /// In single-language mode returns a key whose flag is true, or null if none is selected;
        /// in multi-language mode it always returns null.
        /// </summary>
        public string GetActiveLanguage() {
            if (!allowMultipleLanguages) {
                foreach (var pair in languages) {
                    if (pair.Value) {
                        return pair.Key;
                    }
                }
            }
            return null;
        }
        
        /// <summary>
        /// Handlers see the selection already stored by SetLanguage, because the view calls
        /// SetLanguage for every row before this.
        /// </summary>
        public void ApplyChanges() {
            onLanguageChanged(GetActiveLanguage());
            Hide();
        }
        
        public void Show() {
            view.Show(false);
        }
        
        public void Show(bool onTop) {
            view.Show(onTop);
        }

        public void Hide() {
            view.Hide();
        }
    }
}
