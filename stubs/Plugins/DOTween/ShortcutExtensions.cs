// Stand-in for DOTween (Demigiant), DG.Tweening.ShortcutExtensions: tweens of a Transform's
// position, scale and rotation, with the transform as their target (for DOTween.Kill).
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static TweenerCore<Vector3, Vector3, VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.position, x => target.position = x, endValue, duration);
            return Configure(t, target, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOLocalMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
        {
            var t = DOTween.To(() => target.localPosition, x => target.localPosition = x, endValue, duration);
            return Configure(t, target, snapping);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, Vector3 endValue, float duration)
        {
            var t = DOTween.To(() => target.localScale, x => target.localScale = x, endValue, duration);
            return Configure(t, target, false);
        }

        public static TweenerCore<Vector3, Vector3, VectorOptions> DOScale(this Transform target, float endValue, float duration)
        {
            return target.DOScale(new Vector3(endValue, endValue, endValue), duration);
        }

        /// <summary>
        /// Turns the transform to the given euler angles (in world space). Fast takes the shortest
        /// way on each axis; FastBeyond360 turns by the angles' difference as given.
        /// </summary>
        public static TweenerCore<Quaternion, Vector3, QuaternionOptions> DORotate(this Transform target, Vector3 endValue, float duration, RotateMode mode = RotateMode.Fast)
        {
            var t = new TweenerCore<Quaternion, Vector3, QuaternionOptions>(
                () => target.rotation, x => target.rotation = x, endValue, duration,
                q => q.eulerAngles, v => Quaternion.Euler(v), DOTween.Lerp,
                mode == RotateMode.Fast ? (start, end) => ShortestEnd(start, end) : (System.Func<Vector3, Vector3, Vector3>)null);
            t.plugOptions.rotateMode = mode;
            t.target = target;
            return t;
        }

        private static Vector3 ShortestEnd(Vector3 start, Vector3 end)
        {
            return new Vector3(ShortestAngle(start.x, end.x), ShortestAngle(start.y, end.y), ShortestAngle(start.z, end.z));
        }

        private static float ShortestAngle(float from, float to)
        {
            float diff = (to - from) % 360f;
            if (diff > 180f)
            {
                diff -= 360f;
            }
            else if (diff < -180f)
            {
                diff += 360f;
            }
            return from + diff;
        }

        internal static TweenerCore<Vector3, Vector3, VectorOptions> Configure(TweenerCore<Vector3, Vector3, VectorOptions> t, object target, bool snapping)
        {
            t.target = target;
            t.plugOptions.snapping = snapping;
            if (snapping)
            {
                DOSetter<Vector3> setter = t.setter;
                t.setter = v => setter(new Vector3(Mathf.Round(v.x), Mathf.Round(v.y), Mathf.Round(v.z)));
            }
            return t;
        }
    }
}
