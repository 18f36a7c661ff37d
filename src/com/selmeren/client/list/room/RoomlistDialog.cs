/*
 * Builds the room-list screen and keeps it in step with a language selector and the global room
 * list. The constructor creates the view, the selector and the subscriptions. Selector changes and
 * Show both pass the current language to FilterRooms and rebuild the view from the result.
 * Room-list updates only refresh the selector's data, so the rows change on the next language
 * change or Show.
 */
using System.Collections.Generic;
using com.selmeren.client.data.room;
using com.selmeren.client.list.room.view;
using com.selmeren.util;
using com.selmeren.util.support;
using System.Linq;

namespace com.selmeren.client.list.room {
    public class RoomlistDialog : AbstractLandingScreen {
        protected RoomlistDialogView View;
        protected string currentLanguage;
        protected ILanguageSelector languageSelector;

        /// <summary>
        /// Order matters: View must exist before CreateLangSelector attaches the selector's view,
        /// and the selector must exist before its event is hooked and its active language is read.
        /// </summary>
        public RoomlistDialog() {
            View = createView();
            View.Init(this);
            CreateLangSelector();
            languageSelector.LanguageChanged += SetLanguageFilter;
            Env.GetRoomList().RoomlistUpdated += UpdateRoomlist;
            currentLanguage = languageSelector.GetActiveLanguage();
        }

        protected virtual void CreateLangSelector() {
            languageSelector = new LanguageSelector(false);
            View.SetLanguageSelector(languageSelector.GetView());
        }

        protected virtual RoomlistDialogView createView() {
            return RoomlistDialogView.Create<RoomlistDialogView>();
        }

        protected virtual void SetLanguageFilter(string language) {
            currentLanguage = language;
            UpdateView(FilterRooms(currentLanguage));
        }

        /// <summary>
        /// Clears every row, then adds rooms sorted by name; a room whose visible flag is false is
        /// listed only when the current player is an admin.
        /// </summary>
        public virtual void UpdateView(List<Room> roomlist) {
            View.Reset();
            var ordered = roomlist.OrderBy(r => r.name).ToList();
            foreach (var room in ordered) {
                if (room.visible || Env.GetMe().isAdmin())
                {
                    View.addRoom(room);
                }
            }
        }

        public override void Show() {
            languageSelector.Show();
            UpdateView(FilterRooms(currentLanguage));
            View.Show();
        }

        public override void Hide() {
            languageSelector.Hide();
            View.Hide();
        }

        public override bool IsVisible() {
            return View.IsVisible();
        }

        /// <summary>
        /// Fetches the full room list and hands it to the selector for its per-language counts; the
        /// room rows themselves are not rebuilt here.
        /// </summary>
        public override void UpdateRoomlist() {
            roomlist = Env.GetRoomList().getRooms(-1, null);
            languageSelector.Update(roomlist);
        }

        public override IView GetView() {
            return View;
        }

        public override int GetFriendsOnline() {
            return 0;
        }

        public override void EnableFbGifts(bool value) {
        }
    }
}
