/*
 * Declares a language picker whose options are updated from a list of Room objects; it raises
 * LanguageChanged with the chosen language string.
 */
using UnityEngine;
using System.Collections.Generic;
using com.selmeren.client.data.room;

namespace com.selmeren.client.list.room {
					public delegate void LanguageChangedHandler(string language);

    public interface ILanguageSelector {

        event LanguageChangedHandler LanguageChanged;
        RectTransform GetView();
        string GetActiveLanguage();
        void Show();
        void Hide();
        void Update(List<Room> rooms);
    }
}
