// Stand-in for DOTween (Demigiant), DG.Tweening.DOTweenModuleUI: tweens of UI elements (a
// RectTransform's anchored position, an Image's colour and alpha, a CanvasGroup's alpha), with
// the element as their target.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using UnityEngine.UI;

namespace DG.Tweening
{
    public static class DOTweenModuleUI
    {
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPos(this RectTransform target, Vector2 endValue, float duration, bool snapping = false)
        {
            DOSetter<Vector2> setter = x => target.anchoredPosition = x;
            if (snapping)
            {
                setter = x => target.anchoredPosition = new Vector2(Mathf.Round(x.x), Mathf.Round(x.y));
            }
            var t = DOTween.To(() => target.anchoredPosition, setter, endValue, duration);
            t.target = target;
            t.plugOptions.snapping = snapping;
            return t;
        }

        /// <summary>Moves only the x of the anchored position; y stays free for others to change.</summary>
        public static TweenerCore<Vector2, Vector2, VectorOptions> DOAnchorPosX(this RectTransform target, float endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.anchoredPosition, x =>
            {
                Vector2 p = target.anchoredPosition;
                p.x = snapping ? Mathf.Round(x.x) : x.x;
                target.anchoredPosition = p;
            }, new Vector2(endValue, 0), duration);
            t.target = target;
            t.plugOptions.snapping = snapping;
            return t;
        }

        public static TweenerCore<Color, Color, ColorOptions> DOColor(this Image target, Color endValue, float duration)
        {
            var t = DOTween.To(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }

        /// <summary>Changes only the alpha of the image's colour.</summary>
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this Image target, float endValue, float duration)
        {
            var t = FadeColor(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static TweenerCore<float, float, FloatOptions> DOFade(this CanvasGroup target, float endValue, float duration)
        {
            var t = DOTween.To(() => target.alpha, x => target.alpha = x, endValue, duration);
            t.target = target;
            return t;
        }

        /// <summary>A tween of a colour's alpha alone: the other channels are left as they are at each step.</summary>
        internal static TweenerCore<Color, Color, ColorOptions> FadeColor(DOGetter<Color> getter, DOSetter<Color> setter, float endAlpha, float duration)
        {
            var t = DOTween.To(getter, x =>
            {
                Color c = getter();
                c.a = x.a;
                setter(c);
            }, new Color(0, 0, 0, endAlpha), duration);
            t.plugOptions.alphaOnly = true;
            return t;
        }
    }
}
