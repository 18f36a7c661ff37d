/*
 * Raises a load-more request when a scroll view is pulled past the end of its content. Update
 * watches the content position each frame. When the position crosses the threshold, it locks
 * itself, freezes scrolling, shows a loading animation and raises OnStartLoading. The subscriber
 * then calls StopLoading, which unlocks one second later.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace com.selmeren.client.gui.ugui
{
    public class ScrollLoader : MonoBehaviour
    {
        [SerializeField] private ScrollRect scroll;
        [SerializeField] private GameObject loadingAnim;

        public event Action OnStartLoading;

        private bool isLocked;

        private void Update()
        {
            if (isLocked)
                return;

            var contentSize = scroll.content.sizeDelta;

            // Content no taller than the scroll view cannot be pulled past its end, so nothing is
            // checked.
            if (contentSize.y <= ((RectTransform)scroll.gameObject.transform).sizeDelta.y)
                return;

            var contentPos = scroll.content.anchoredPosition;

            // With content 1000 tall and a 400 tall view, loading starts once the content's
            // anchored y passes 680, which is 80 units beyond the bottom. Nothing fires while
            // OnStartLoading has no subscriber.
            if (contentPos.y > scroll.content.sizeDelta.y - ((RectTransform)scroll.gameObject.transform).sizeDelta.y + 80 && OnStartLoading != null)
            {
                isLocked     = true;
                scroll.enabled = false;
                loadingAnim.SetActive(true);

                OnStartLoading();
            }
        }

        public void StopLoading()
        {
            loadingAnim.SetActive(false);
            scroll.enabled = true;
            StartCoroutine(WaitForScrollProcessed());
        }

        /// <summary>
        /// Without this delay, the next Update could see the same overscrolled position and fire
        /// again before new content has grown the list.
        /// </summary>
        private IEnumerator WaitForScrollProcessed()
        {
            yield return new WaitForSeconds(1);
            isLocked = false;
        }
    }
}
