/*
 * Holds the active room language and sums player counts per language from a room list, which the
 * view then shows. The active language starts from the system language mapped to a supported
 * locale. Changes go to subscribers through the LanguageChanged event.
 */
using com.selmeren.client.data.room;
using com.selmeren.client.list.room.view;
using com.selmeren.util;
using System.Collections.Generic;

namespace com.selmeren.client.list.room {
	public class LanguageSelector : ILanguageSelector {
		private readonly LanguageSelectorView view;
		private LanguageChangedHandler languageChangedHandlers;
		private string activeLanguage = Locale.SystemLanguageToSupportedLocale().getLanguage();
		
		public LanguageSelector(bool large) {
			this.view = LanguageSelectorView.Create(this, large);
		}

		public event LanguageChangedHandler LanguageChanged {
			add {
				languageChangedHandlers += value;
			}
			remove {
				languageChangedHandlers -= value;
			}
		}

		public string GetActiveLanguage() {
			return activeLanguage;
		}

		public void SetActiveLanguage(string lang) {
			// Handlers run before activeLanguage is stored, so a handler that calls
			// GetActiveLanguage still gets the previous value.
			languageChangedHandlers(lang);
			this.activeLanguage = lang;
			view.Collapse();
		}

		public void Update(List<Room> rooms) {
			Dictionary<string, int> langPlayers = new Dictionary<string, int>();
			foreach (Room r in rooms) {
				// Rooms without a language are skipped. Counts add up per language; for example,
				// two "en" rooms with 10 and 5 players give en = 15.
				if (r.lang == null)
					continue;
				if (!langPlayers.ContainsKey(r.lang)) {
					langPlayers.Add(r.lang, r.players);
				} else {
					langPlayers[r.lang] += r.players;
				}
			}
			view.UpdateView(langPlayers);
		}
		
		public UnityEngine.RectTransform GetView() {
			return view.RectTransform;
		}

		public void Show() {
			view.Show();
		}

		public void Hide() {
			view.SetVisible(false);
		}
	}
}
