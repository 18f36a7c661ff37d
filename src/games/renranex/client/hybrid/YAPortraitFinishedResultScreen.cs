/*
 * Presenter for the hybrid result dialog, which is attached to the given parent when it is built.
 * It passes show and hide calls to its view. Leave moves the client back to the lobby state, while
 * close dismisses the dialog through the view.
 */
using com.selmeren.client;
using com.selmeren.client.nio;
using UnityEngine;
namespace games.renranex.client.hybrid
{
    public class YAPortraitFinishedResultScreen : HybridPresenter<YAHybridResultScreenView>
    {
        public YAPortraitFinishedResultScreen(RectTransform parent) : base("game/result_dialog_hybrid")
        {
            view.RectTransform.SetParent(parent);
        }

        protected override void Init(YAHybridResultScreenView view)
        {
            view.Init(this);
        }

        public void closeButtonPressed()
        {
            view.HideDialogWithDialog();
        }

        public void Hide()
        {
            view.Hide();
        }

        public void Show(YAPlayer[] players, YAPlayer myPlayer)
        {
            view.Show(players, myPlayer);
        }

        public void leaveButtonPressed()
        {
            Env.GetClient().listener.setState(SystemState.LOBBY);
        }

    }
}
