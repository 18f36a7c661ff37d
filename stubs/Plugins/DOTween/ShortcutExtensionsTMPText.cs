// Stand-in for DOTween Pro (Demigiant), DG.Tweening.ShortcutExtensionsTMPText: tweens of a
// TextMeshPro text's alpha and of its transform's scale, with the text as their target.
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using TMPro;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensionsTMPText
    {
        public static TweenerCore<Color, Color, ColorOptions> DOFade(this TextMeshProUGUI target, float endValue, float duration)
        {
            var t = DOTweenModuleUI.FadeColor(() => target.color, x => target.color = x, endValue, duration);
            t.target = target;
            return t;
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this TextMeshProUGUI target, float endValue, float duration)
        {
            Transform transform = target.transform;
            var t = DOTween.To(() => transform.localScale, x => transform.localScale = x, new Vector3(endValue, endValue, endValue), duration);
            t.target = target;
            return t;
        }
    }
}
