/*
 * Presenter for the in-game settings menu, built from the settings_ingame_portrait prefab. Show
 * records whether the menu was opened as the waiting menu, and that flag decides which tracking
 * event a sound toggle sends. The waiting variant casts the game panel to the party-mode panel to
 * read the round price, so it needs that panel to be active.
 */
using com.selmeren.client;
using com.selmeren.client.data.tracking.aws;
using com.selmeren.client.nio;
using games.renranex.client.engine;

namespace games.renranex.client.hybrid {
    public class YAIngameMenu : HybridPresenter<YAHybridIngameMenu>
    {
        private bool isWaitingMenu = false;
        public bool IsWaitingMenu {
            get {
                return isWaitingMenu;
            }
        }

        public YAIngameMenu():base("game/settings_ingame_portrait")
        {
        }

        protected override void Init(YAHybridIngameMenu view)
        {
            view.Init(this);
            view.SetSoundEnable(Env.GetAudioSystem().IsSoundOn());
        }

        public void BackToMain()
        {
            view.Hide();
            // The view is hidden before the leave-game message is sent to the client.
            Env.GetClient().addMsg(Protocol.MUI_LEAVE_GAME);
        }

        public void Show()
        {
            Show(false);
        }

        public void Show(bool isWaitingMenu)
        {
            this.isWaitingMenu = isWaitingMenu;
            view.Show();
        }

        public void Hide()
        {
            view.Hide();
        }

        public void OnChangeSoundEnabledState(bool value)
        {
            // Sound is all or nothing: true sets the master volume to 1 and false sets it to 0.
            Env.GetAudioSystem().VolumeMaster = value ? 1 : 0;


            if (isWaitingMenu)
            {
                TrackerAWS.WaitingMenuEvent(Evt.TOGGLE_SOUND, ((YAGamePanelPortraitPartyMode)Env.GetClient<PDClient>().getEngine().GetGamePanel()).RoundPrice);
            }
            else
            {
                TrackerAWS.IngameEvent(Evt.TOGGLE_SOUND, EvtLoc.INGAME_MENU, YAEngine.GetGameInfoForTracker());
            }
        }

        public void ClosePressed()
        {
            Hide();
        }
    }
}
