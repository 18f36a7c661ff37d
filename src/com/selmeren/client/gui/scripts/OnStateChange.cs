using System;
using UnityEngine;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// An animator state behaviour that tells its listeners when the animator leaves the state.
    /// </summary>
    public class OnStateChange : StateMachineBehaviour
    {
        private event Action<Animator, AnimatorStateInfo> exit;

        public void AddExitEvent(Action<Animator, AnimatorStateInfo> listener)
        {
            exit += listener;
        }

        public void RemoveExitEvent(Action<Animator, AnimatorStateInfo> listener)
        {
            exit -= listener;
        }

        public override void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
        {
            if (exit != null)
            {
                exit(animator, stateInfo);
            }
        }
    }
}
