// Stand-in for DOTween (Demigiant), DG.Tweening.DOTween: makes tweens and sequences and acts on
// all tweens at once (by id or target).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class DOTween
    {
        internal const Ease defaultEaseType = Ease.OutQuad;

        private sealed class Initializer : IDOTweenInit
        {
            public IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity)
            {
                // Tweens are not pooled here, so there is nothing to size.
                return this;
            }
        }

        private static readonly Initializer initializer = new Initializer();

        public static IDOTweenInit Init()
        {
            return initializer;
        }

        public static TweenerCore<float, float, FloatOptions> To(DOGetter<float> getter, DOSetter<float> setter, float endValue, float duration)
        {
            return new TweenerCore<float, float, FloatOptions>(getter, setter, endValue, duration,
                v => v, v => v, (a, b, t) => a + (b - a) * t);
        }

        public static TweenerCore<int, int, NoOptions> To(DOGetter<int> getter, DOSetter<int> setter, int endValue, float duration)
        {
            return new TweenerCore<int, int, NoOptions>(getter, setter, endValue, duration,
                v => v, v => v, (a, b, t) => (int)System.Math.Round(a + (double)(b - a) * t));
        }

        public static TweenerCore<long, long, NoOptions> To(DOGetter<long> getter, DOSetter<long> setter, long endValue, float duration)
        {
            return new TweenerCore<long, long, NoOptions>(getter, setter, endValue, duration,
                v => v, v => v, (a, b, t) => (long)System.Math.Round(a + (double)(b - a) * t));
        }

        public static TweenerCore<Vector2, Vector2, VectorOptions> To(DOGetter<Vector2> getter, DOSetter<Vector2> setter, Vector2 endValue, float duration)
        {
            return new TweenerCore<Vector2, Vector2, VectorOptions>(getter, setter, endValue, duration,
                v => v, v => v, Lerp);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> To(DOGetter<Vector3> getter, DOSetter<Vector3> setter, Vector3 endValue, float duration)
        {
            return new TweenerCore<Vector3, Vector3, VectorOptions>(getter, setter, endValue, duration,
                v => v, v => v, Lerp);
        }

        public static TweenerCore<Color, Color, ColorOptions> To(DOGetter<Color> getter, DOSetter<Color> setter, Color endValue, float duration)
        {
            return new TweenerCore<Color, Color, ColorOptions>(getter, setter, endValue, duration,
                v => v, v => v, Lerp);
        }

        public static Sequence Sequence()
        {
            return new Sequence();
        }

        /// <summary>Kills the tweens whose id or target is the one given; gives how many.</summary>
        public static int Kill(object targetOrId, bool complete = false)
        {
            if (targetOrId == null)
            {
                return 0;
            }
            return TweenManager.KillWhere(t => Matches(t, targetOrId), complete);
        }

        public static int KillAll(bool complete = false)
        {
            return TweenManager.KillWhere(t => true, complete);
        }

        /// <summary>Drops every tween without a callback, as after a restart.</summary>
        public static void Clear(bool destroy = false)
        {
            // The destroy flag is ignored here. In DOTween, true also destroys DOTween's own
            // object and resets its settings, so DOTween has to be initialized again.
            TweenManager.Clear();
        }

        private static bool Matches(Tween t, object targetOrId)
        {
            return (t.id != null && t.id.Equals(targetOrId)) || ReferenceEquals(t.target, targetOrId);
        }

        internal static Vector2 Lerp(Vector2 a, Vector2 b, float t)
        {
            return new Vector2(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t);
        }

        internal static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        internal static Color Lerp(Color a, Color b, float t)
        {
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }
}
