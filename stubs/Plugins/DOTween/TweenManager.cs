// Stand-in for DOTween (Demigiant): the list of running tweens. It moves them once a frame, from
// the engine stand-in's frame hook (EngineLoop.FrameHook, after Update), on the engine's Time:
// scaled, or unscaled for tweens that ignore the time scale.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class TweenManager
    {
        private static readonly List<Tween> tweens = new List<Tween>();
        private static bool hooked;

        internal static void Add(Tween t)
        {
            tweens.Add(t);
            if (!hooked)
            {
                hooked = true;
                EngineLoop.FrameHook += () => Update(Time.deltaTime, Time.unscaledDeltaTime);
            }
        }

        internal static void Remove(Tween t)
        {
            tweens.Remove(t);
        }

        /// <summary>
        /// Moves every running tween by the frame's time (its unscaled time when it ignores the time
        /// scale). Tweens made during the frame start moving on the next one.
        /// </summary>
        internal static void Update(float deltaTime, float unscaledDeltaTime)
        {
            if (tweens.Count == 0)
            {
                return;
            }
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.sequenceParent == null)
                {
                    t.Advance(t.isIndependentUpdate ? unscaledDeltaTime : deltaTime);
                }
            }
        }

        internal static int KillWhere(Func<Tween, bool> match, bool complete)
        {
            int killed = 0;
            foreach (Tween t in tweens.ToArray())
            {
                if (t.active && t.sequenceParent == null && match(t))
                {
                    t.Kill(complete);
                    killed++;
                }
            }
            return killed;
        }

        /// <summary>Forgets every tween at once, raising no callbacks.</summary>
        internal static void Clear()
        {
            foreach (Tween t in tweens.ToArray())
            {
                t.DoKill(false);
            }
            tweens.Clear();
        }
    }
}
