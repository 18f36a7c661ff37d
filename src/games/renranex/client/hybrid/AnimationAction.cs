using System;
using UnityEngine;

namespace games.renranex.client.hybrid
{
    /// <summary>
    /// Passes an animation event on: the animation clip calls Action at the frame where the
    /// action happens (the cup is emptied), and the subscribers of OnAction run.
    /// </summary>
    public class AnimationAction : MonoBehaviour
    {
        public event System.Action OnAction;

        public void Action()
        {
            if (OnAction != null)
            {
                OnAction();
            }
        }
    }
}
