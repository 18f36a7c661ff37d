/*
 * Arrow marker whose visibility is gated by the whose-move-arrows setting, and which can bob back
 * and forth without end.
 */
using com.selmeren.client;
using com.selmeren.client.data;
using DG.Tweening;
using UnityEngine;

namespace games.renranex.client.parts {
    public sealed class YARollArrowPart : MonoBehaviour {

        public void YARollArrowPartTween(int dx, int dy)
        {
            RectTransform rt = transform.GetComponent<RectTransform>();
            // Moves by -dx horizontally and +dy vertically over two seconds, reversing each loop
            // forever.
            rt.DOAnchorPos(new Vector2(rt.anchoredPosition.x - dx, rt.anchoredPosition.y + dy), 2.0f).SetEase(Ease.InOutSine).SetLoops(-1, LoopType.Yoyo);
        }

        public void setVisible(bool visible) {
            // When the setting is off or absent, the arrow stays hidden whatever visible is.
            gameObject.SetActive(Env.GetBoolean(DefaultKeySet.ENABLE_WHOMOVE_ARROWS, false)? visible:false);
        }

        public bool isMove() {
            return false;
        }
    }
}
