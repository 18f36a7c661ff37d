// Stand-in for DOTween (Demigiant), DG.Tweening.TweenExtensions: controls and queries of a tween,
// all of them safe to call on a null or killed tween. A tween inside a sequence is controlled
// through its sequence only.
namespace DG.Tweening
{
    public static class TweenExtensions
    {
        public static void Kill(this Tween t, bool complete = false)
        {
            if (t != null)
            {
                t.Kill(complete);
            }
        }

        public static void Complete(this Tween t)
        {
            if (t != null)
            {
                t.Complete();
            }
        }

        public static T Play<T>(this T t) where T : Tween
        {
            if (t != null)
            {
                t.Play();
            }
            return t;
        }

        /// <summary>True while the tween runs (its delay included), not once it ended, paused or was killed.</summary>
        public static bool IsPlaying(this Tween t)
        {
            return t != null && t.active && t.isPlaying && !t.isComplete;
        }

        /// <summary>The tween's duration without its delay, with its loops unless told otherwise.</summary>
        public static float Duration(this Tween t, bool includeLoops = true)
        {
            if (t == null)
            {
                return 0;
            }
            if (!includeLoops)
            {
                return t.duration;
            }
            return t.loops < 0 ? float.PositiveInfinity : t.duration * t.loops;
        }

        /// <summary>How far the tween has played, without its delay, with its loops unless told otherwise.</summary>
        public static float Elapsed(this Tween t, bool includeLoops = true)
        {
            if (t == null)
            {
                return 0;
            }
            if (includeLoops || t.duration <= 0)
            {
                return t.position;
            }
            return t.isComplete ? t.duration : t.position - t.completedLoops * t.duration;
        }
    }
}
