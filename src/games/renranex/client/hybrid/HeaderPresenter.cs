/*
 * Builds the in-game header from the game/ingame_header prefab and routes its settings and chat
 * buttons. The settings button calls whatever action was last stored. The chat button's target
 * depends on the game mode passed to SetGameMode.
 */
using com.selmeren.client;
using com.selmeren.client.content;
using games.renranex.client.engine;
using System;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    public class HeaderPresenter : HybridPresenter<HeaderView>
    {
        private Action settingButtonAction;
        public HeaderPresenter(RectTransform parent) : base("game/ingame_header"){
            view.RectTransform.SetParent(parent);
        }
        public void SetSettingAchion(Action action){
            settingButtonAction = action;
        }
        protected override void Init(HeaderView view){
            // The stored action is read at click time, so it can be set or replaced after Init,
            // and a null action makes the click do nothing.
            view.settingsButtonEvents.AddListener(delegate {
                if(settingButtonAction != null){
                    settingButtonAction();
                }
            });
        }
        public void SetGameMode(YAEngine.GameMode mode){
            // Clearing first keeps repeated SetGameMode calls from stacking chat handlers, so each
            // call leaves one runtime listener of its own.
            view.chatButtonButtonEvents.RemoveAllListeners();
            Action onChatButtonAction;
            // Hybrid mode opens the hybrid chat overlay; every other mode opens the phone content
            // pane's chat.
            if (mode == YAEngine.GameMode.Hybrid){
                onChatButtonAction = delegate {
                    Env.GetClient().contentPane.hybridChat.Show();
                };
            }else{
                onChatButtonAction = delegate {
                    Env.GetClient().GetContentPane<ContentPanePhone>().ShowChat();
                };
            }

            view.chatButtonButtonEvents.AddListener(delegate {
                onChatButtonAction();
                // Every chat click is also tracked as a GPCHAT in-game event, whichever chat was
                // opened.
                com.selmeren.client.data.tracking.aws.TrackerAWS.IngameEvent(
                    com.selmeren.client.data.tracking.aws.Evt.GPCHAT, 
                    com.selmeren.client.data.tracking.aws.EvtLoc.INGAME, 
                    YAEngine.GetGameInfoForTracker(),-1);
            });
            view.ClearQuickChat();
        }
    }
}
