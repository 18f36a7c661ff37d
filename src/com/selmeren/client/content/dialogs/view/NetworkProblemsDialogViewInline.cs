/*
 * Inline reconnect banner on the main canvas. Create places it, hidden, above other canvases; Show
 * makes it visible and applies a state; SetState turns each network state into an animator
 * trigger. On failure it also opens a separate NetworkProblemsDialogViewPhone with a retry button,
 * which it owns and disposes on the next state change. Dispose plays the hide animation and
 * destroys the object after a fixed delay.
 */
using System.Collections;
using com.selmeren.client.gui.ugui;
using com.selmeren.util;
using UnityEngine;

namespace com.selmeren.client.content.dialogs.view
{
    public sealed class NetworkProblemsDialogViewInline : RectTransformPanel
        , INetworkProblemsDialogView
        , IView
    {
        [SerializeField]
        private Animator animator;

        private NetworkProblemsDialogViewPhone failedDialog;
        private NetworkProblemsDialog presenter;

        public static NetworkProblemsDialogViewInline Create(NetworkProblemsDialog presenter)
        {
            var view = Env.GetPrefab2<NetworkProblemsDialogViewInline>("PopUpConnection");
            view.presenter = presenter;

            var canvas = view.GetComponent<Canvas>();
            canvas.sortingOrder = 5000;
            RectTransformExtensions.AddChild(Env.GetMainCanvasRectTransform(), view.RectTransform);

            // overrideSorting with order 5000 lets this canvas draw above canvases with lower
            // sorting orders, regardless of its parent.
            canvas.overrideSorting = true;

            view.SetVisible(false);
            return view;
        }

        public void SetState(NetworkProblemsDialog.NetworkProblemsState state)
        {
            // States that arrive while the banner is hidden are dropped; Show makes it visible
            // before calling here.
            if (!this.IsVisibleInHierarchy())
                return;

            // Any failure dialog from an earlier state is disposed first, so at most one exists at
            // a time.
            if (failedDialog != null)
            {
                failedDialog.Dispose();
                failedDialog = null;
            }

            switch (state)
            {
                case NetworkProblemsDialog.NetworkProblemsState.problemDetected:
                    animator.SetTrigger("problemDetected");
                    break;
                case NetworkProblemsDialog.NetworkProblemsState.connecting:
                    animator.SetTrigger("reconnect");
                    break;
                case NetworkProblemsDialog.NetworkProblemsState.reconnected:
                    animator.SetTrigger("reconnectSuccess");
                    break;
                case NetworkProblemsDialog.NetworkProblemsState.failed:
                    animator.SetTrigger("reconnectFail");
                    failedDialog = NetworkProblemsDialogViewPhone.Create(presenter);
                    failedDialog.SetState(NetworkProblemsDialog.NetworkProblemsState.failed);
                    failedDialog.ForceShow();
                    break;

            }
        }

        public void ShowTimer(int time)
        {
        }

        public void HideTimer()
        {
        }

        public void Show(NetworkProblemsDialog.NetworkProblemsState state)
        {
            this.SetVisible(true);
            SetState(state);
        }

        public void Dispose()
        {
            // Runs as a coroutine on this component, so destruction happens 1.267 seconds after
            // the hide trigger instead of inside the caller.
            StartCoroutine(DisposeAnimated());
        }

        private IEnumerator DisposeAnimated()
        {
            animator.SetTrigger("hide");
            yield return new WaitForSeconds(1.267f);
            Destroy(gameObject);
        }

    }
}
