using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

[RequireComponent(typeof (ScrollRect))]
// Fades the slider when we are not dragging it
public class FadeableScrollbar : MonoBehaviour, IBeginDragHandler, IEndDragHandler {
    private ScrollRect scrollrect;
    // speed of fade
    public float speed;
    private bool onMoveIsRunning;

    // we only make this fadeable
    // we can add as many scrolbars we need in the array
    private List<Scrollbar> scrollbars = new List<Scrollbar>();
    private List<CanvasGroup> canvasScrollBars = new List<CanvasGroup>();

    /// <summary>
    /// Both scrollbars start invisible and ignore input. A CanvasGroup is added if a scrollbar has
    /// none.
    /// </summary>
    private void Start()
    {
        scrollrect = GetComponent<ScrollRect>();

        if(transform.GetComponent<ScrollRect>().horizontalScrollbar != null)
            scrollbars.Add(transform.GetComponent<ScrollRect>().horizontalScrollbar);
        if(transform.GetComponent<ScrollRect>().verticalScrollbar != null)
            scrollbars.Add(transform.GetComponent<ScrollRect>().verticalScrollbar);

        if(scrollbars.Count > 0) {
            foreach (var scrollbar in scrollbars) {
                // set it to hide on start - add new canvas group if it does not have one
                if(scrollbar.GetComponent<CanvasGroup>() != null) {
                    scrollbar.GetComponent<CanvasGroup> ().blocksRaycasts = false;
                    scrollbar.GetComponent<CanvasGroup> ().interactable = false;
                    scrollbar.GetComponent<CanvasGroup> ().alpha = 0.0f;
                    canvasScrollBars.Add(scrollbar.GetComponent<CanvasGroup> ());
                } else {
                    scrollbar.gameObject.AddComponent<CanvasGroup> ();
                    scrollbar.GetComponent<CanvasGroup> ().blocksRaycasts = false;
                    scrollbar.GetComponent<CanvasGroup> ().interactable = false;
                    scrollbar.GetComponent<CanvasGroup> ().alpha = 0.0f;
                    canvasScrollBars.Add(scrollbar.GetComponent<CanvasGroup> ());
                }
            }
        }
    }

    public void OnBeginDrag (PointerEventData eventData)
    {
        // show the scrollbars while dragging
        foreach (var scrollBar in canvasScrollBars) {
            // Shows the scrollbars at half opacity rather than fully opaque.
            scrollBar.DOFade(0.5f, speed);
        }
    }
 
    // fade out when we release the mouse
    public void OnEndDrag (PointerEventData eventData)
    {
        // fade out when the velocity is 0
        // fade out when we release the mouse
        foreach (var scrollBar in canvasScrollBars) {
            // keep waiting while the content is still moving fast
            if (scrollrect.velocity.y > 10 || scrollrect.velocity.y < -10) {
                if (!onMoveIsRunning) {
                   StartCoroutine (OnMoving ());
                }
            } else {
                scrollBar.DOFade(0.0f, speed);
            }
        }

        // check each tick when we are velocity 0
        StartCoroutine(OnMoving());
    }

    /// <summary>
    /// Polls every 0.1 s until the vertical speed is within ±20, then fades all the scrollbars out.
    /// This threshold is looser than the ±10 used in OnEndDrag.
    /// </summary>
    IEnumerator OnMoving() {
        // The flag is only ever set here, so after the first run the check in OnEndDrag never
        // starts another coroutine.
        onMoveIsRunning = true;
        // wait until the content slows down
        while(scrollrect.velocity.y > 20 || scrollrect.velocity.y < -20) {
            yield return new WaitForSeconds(0.1f);
        }

        // fade away
        foreach (var scrollBar in canvasScrollBars) {
            scrollBar.DOFade(0.0f, speed);
        }

        yield return true;
    }
}
