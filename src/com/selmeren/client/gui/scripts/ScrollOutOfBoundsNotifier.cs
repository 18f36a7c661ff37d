using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.scripts
{
    /// <summary>
    /// Tells when a vertical scroll view is scrolled to its top, e.g. to load older lines. A
    /// listener is a coroutine given two callbacks: complete, after which reaching the top tells
    /// again, and stop, after which it no longer tells (nothing more to load).
    /// </summary>
    [RequireComponent(typeof(ScrollRect))]
    public class ScrollOutOfBoundsNotifier : MonoBehaviour
    {
        public delegate IEnumerator UpperBoundHandler(Action stop, Action complete);

        /// <summary>
        /// How close to the top (in normalized position) counts as the top.
        /// </summary>
        private const float TOP = 0.999f;

        public event UpperBoundHandler OnReachedUpperBound;

        private ScrollRect scroll;
        private bool loading;
        private bool stopped;

        private void Awake()
        {
            scroll = GetComponent<ScrollRect>();
            scroll.onValueChanged.AddListener(OnScrolled);
        }

        /// <summary>
        /// Drops the listeners and tells again from the next time the top is reached.
        /// </summary>
        public void Reset()
        {
            OnReachedUpperBound = null;
            loading = false;
            stopped = false;
        }

        private void OnScrolled(Vector2 position)
        {
            if (loading || stopped || OnReachedUpperBound == null || scroll.verticalNormalizedPosition < TOP)
            {
                return;
            }
            loading = true;
            foreach (UpperBoundHandler handler in OnReachedUpperBound.GetInvocationList())
            {
                StartCoroutine(handler(Stop, Complete));
            }
        }

        private void Stop()
        {
            stopped = true;
            loading = false;
        }

        private void Complete()
        {
            loading = false;
        }
    }
}
