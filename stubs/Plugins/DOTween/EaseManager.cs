// Stand-in for DOTween (Demigiant): the easing equations (Robert Penner's) behind DG.Tweening.Ease.
using System;
using UnityEngine;

namespace DG.Tweening.Core
{
    internal static class EaseManager
    {
        private const float PiOver2 = (float)(Math.PI / 2);
        private const float TwoPi = (float)(Math.PI * 2);
        /// <summary>
        /// Here the Back eases always use this overshoot, and the Elastic eases use a fixed period
        /// (0.3 of the duration, or 0.45 for InOutElastic). DOTween instead takes both values from
        /// the tween, where SetEase can change them.
        /// </summary>
        private const float Overshoot = 1.70158f;

        /// <summary>
        /// The share of the way (0 at the start, 1 at the end, beyond both for Back and Elastic)
        /// reached after time of duration. A curve, when given, replaces the ease.
        /// </summary>
        public static float Evaluate(Ease ease, AnimationCurve curve, float time, float duration)
        {
            if (duration <= 0)
            {
                return 1;
            }
            float t = time / duration;
            if (t <= 0)
            {
                t = 0;
            }
            else if (t >= 1)
            {
                t = 1;
            }
            if (curve != null)
            {
                // This stub reads the curve at t from 0 to 1. DOTween stretches t over the time of
                // the curve's last key, so a curve whose last key is not at time 1 plays
                // differently.
                return curve.Evaluate(t);
            }
            switch (ease)
            {
                case Ease.Linear:
                    return t;
                case Ease.InSine:
                    return 1 - (float)Math.Cos(t * PiOver2);
                case Ease.OutSine:
                    return (float)Math.Sin(t * PiOver2);
                case Ease.InOutSine:
                    return -0.5f * ((float)Math.Cos(Math.PI * t) - 1);
                case Ease.InQuad:
                    return t * t;
                case Ease.Unset:
                case Ease.OutQuad:
                    return -t * (t - 2);
                case Ease.InOutQuad:
                    return t < 0.5f ? 2 * t * t : -1 + (4 - 2 * t) * t;
                case Ease.InCubic:
                    return t * t * t;
                case Ease.OutCubic:
                    t -= 1;
                    return t * t * t + 1;
                case Ease.InOutCubic:
                    return t < 0.5f ? 4 * t * t * t : 1 + 4 * (t - 1) * (t - 1) * (t - 1);
                case Ease.InQuart:
                    return t * t * t * t;
                case Ease.OutQuart:
                    t -= 1;
                    return 1 - t * t * t * t;
                case Ease.InOutQuart:
                    return t < 0.5f ? 8 * t * t * t * t : 1 - 8 * (t - 1) * (t - 1) * (t - 1) * (t - 1);
                case Ease.InQuint:
                    return t * t * t * t * t;
                case Ease.OutQuint:
                    t -= 1;
                    return t * t * t * t * t + 1;
                case Ease.InOutQuint:
                    return t < 0.5f ? 16 * t * t * t * t * t : 1 + 16 * (t - 1) * (t - 1) * (t - 1) * (t - 1) * (t - 1);
                case Ease.InExpo:
                    return t == 0 ? 0 : (float)Math.Pow(2, 10 * (t - 1));
                case Ease.OutExpo:
                    return t == 1 ? 1 : 1 - (float)Math.Pow(2, -10 * t);
                case Ease.InOutExpo:
                    if (t == 0 || t == 1)
                    {
                        return t;
                    }
                    return t < 0.5f ? 0.5f * (float)Math.Pow(2, 20 * t - 10) : 1 - 0.5f * (float)Math.Pow(2, -20 * t + 10);
                case Ease.InCirc:
                    return 1 - (float)Math.Sqrt(1 - t * t);
                case Ease.OutCirc:
                    return (float)Math.Sqrt(1 - (t - 1) * (t - 1));
                case Ease.InOutCirc:
                    return t < 0.5f
                        ? 0.5f * (1 - (float)Math.Sqrt(1 - 4 * t * t))
                        : 0.5f * ((float)Math.Sqrt(1 - (2 * t - 2) * (2 * t - 2)) + 1);
                case Ease.InElastic:
                    if (t == 0 || t == 1)
                    {
                        return t;
                    }
                    return -(float)(Math.Pow(2, 10 * (t - 1)) * Math.Sin(((t - 1) - 0.075f) * TwoPi / 0.3f));
                case Ease.OutElastic:
                    if (t == 0 || t == 1)
                    {
                        return t;
                    }
                    return (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.075f) * TwoPi / 0.3f)) + 1;
                case Ease.InOutElastic:
                    if (t == 0 || t == 1)
                    {
                        return t;
                    }
                    t = t * 2 - 1;
                    if (t < 0)
                    {
                        return -0.5f * (float)(Math.Pow(2, 10 * t) * Math.Sin((t - 0.1125f) * TwoPi / 0.45f));
                    }
                    return 0.5f * (float)(Math.Pow(2, -10 * t) * Math.Sin((t - 0.1125f) * TwoPi / 0.45f)) + 1;
                case Ease.InBack:
                    return t * t * ((Overshoot + 1) * t - Overshoot);
                case Ease.OutBack:
                    t -= 1;
                    return t * t * ((Overshoot + 1) * t + Overshoot) + 1;
                case Ease.InOutBack:
                {
                    float s = Overshoot * 1.525f;
                    t *= 2;
                    if (t < 1)
                    {
                        return 0.5f * (t * t * ((s + 1) * t - s));
                    }
                    t -= 2;
                    return 0.5f * (t * t * ((s + 1) * t + s) + 2);
                }
                case Ease.InBounce:
                    return 1 - OutBounce(1 - t);
                case Ease.OutBounce:
                    return OutBounce(t);
                case Ease.InOutBounce:
                    return t < 0.5f ? 0.5f * (1 - OutBounce(1 - 2 * t)) : 0.5f * OutBounce(2 * t - 1) + 0.5f;
                default:
                    return t;
            }
        }

        private static float OutBounce(float t)
        {
            if (t < 1 / 2.75f)
            {
                return 7.5625f * t * t;
            }
            if (t < 2 / 2.75f)
            {
                t -= 1.5f / 2.75f;
                return 7.5625f * t * t + 0.75f;
            }
            if (t < 2.5f / 2.75f)
            {
                t -= 2.25f / 2.75f;
                return 7.5625f * t * t + 0.9375f;
            }
            t -= 2.625f / 2.75f;
            return 7.5625f * t * t + 0.984375f;
        }
    }
}
