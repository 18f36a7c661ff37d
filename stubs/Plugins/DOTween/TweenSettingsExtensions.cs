// Stand-in for DOTween (Demigiant), DG.Tweening.TweenSettingsExtensions: the chained settings of a
// tween (ease, delay, loops, id, callbacks) and the building of sequences. Each gives back the
// tween it was called on.
using UnityEngine;

namespace DG.Tweening
{
    public static class TweenSettingsExtensions
    {
        public static T SetEase<T>(this T t, Ease ease) where T : Tween
        {
            if (t != null && t.active)
            {
                t.ease = ease;
                t.curve = null;
            }
            return t;
        }

        public static T SetEase<T>(this T t, AnimationCurve animCurve) where T : Tween
        {
            if (t != null && t.active)
            {
                t.curve = animCurve;
            }
            return t;
        }

        /// <summary>Waits this many seconds before the tween starts; set before it starts.</summary>
        public static T SetDelay<T>(this T t, float delay) where T : Tween
        {
            if (t != null && t.active && !t.startupDone && t.sequenceParent == null)
            {
                t.delay = delay < 0 ? 0 : delay;
                t.elapsedDelay = 0;
                t.delayComplete = false;
            }
            return t;
        }

        /// <summary>Plays the tween loops times (-1 for ever), each loop as loopType says.</summary>
        public static T SetLoops<T>(this T t, int loops) where T : Tween
        {
            if (t != null && t.active && t.sequenceParent == null)
            {
                t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
            }
            return t;
        }

        public static T SetLoops<T>(this T t, int loops, LoopType loopType) where T : Tween
        {
            if (t != null && t.active && t.sequenceParent == null)
            {
                t.loops = loops < 0 ? -1 : (loops == 0 ? 1 : loops);
                t.loopType = loopType;
            }
            return t;
        }

        /// <summary>An id for DOTween.Kill (any object: a string, a number...).</summary>
        public static T SetId<T>(this T t, object id) where T : Tween
        {
            if (t != null && t.active)
            {
                t.id = id;
            }
            return t;
        }

        public static T OnStart<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onStart = action;
            }
            return t;
        }

        public static T OnUpdate<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onUpdate = action;
            }
            return t;
        }

        public static T OnComplete<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onComplete = action;
            }
            return t;
        }

        public static T OnKill<T>(this T t, TweenCallback action) where T : Tween
        {
            if (t != null && t.active)
            {
                t.onKill = action;
            }
            return t;
        }

        /// <summary>Puts the tween at the end of the sequence.</summary>
        public static Sequence Append(this Sequence s, Tween t)
        {
            if (s != null)
            {
                s.AddTween(s.duration, t);
            }
            return s;
        }

        /// <summary>Puts an interval of the given seconds at the end of the sequence.</summary>
        public static Sequence AppendInterval(this Sequence s, float interval)
        {
            if (s != null)
            {
                s.AddInterval(interval);
            }
            return s;
        }

        /// <summary>Puts the tween at the given time of the sequence, beside what is there.</summary>
        public static Sequence Insert(this Sequence s, float atPosition, Tween t)
        {
            if (s != null)
            {
                s.AddTween(atPosition < 0 ? 0 : atPosition, t);
            }
            return s;
        }
    }
}
