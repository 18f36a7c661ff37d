// Stand-in for DOTween (Demigiant), DG.Tweening.Core.TweenerCore: a tweener of a value of type T1
// (read and written through getter and setter), moved from its start to endValue as T2.
using System;
using DG.Tweening.Plugins.Options;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tweener where TPlugOptions : struct
    {
        internal T2 startValue;
        internal T2 endValue;
        internal TPlugOptions plugOptions;
        internal DOGetter<T1> getter;
        internal DOSetter<T1> setter;

        private readonly Func<T1, T2> toPlugValue;
        private readonly Func<T2, T1> toValue;
        private readonly Func<T2, T2, float, T2> lerp;
        private readonly Func<T2, T2, T2> prepareEnd;

        internal TweenerCore(DOGetter<T1> getter, DOSetter<T1> setter, T2 endValue, float duration,
            Func<T1, T2> toPlugValue, Func<T2, T1> toValue, Func<T2, T2, float, T2> lerp,
            Func<T2, T2, T2> prepareEnd = null)
        {
            this.getter = getter;
            this.setter = setter;
            this.endValue = endValue;
            this.duration = duration < 0 ? 0 : duration;
            this.toPlugValue = toPlugValue;
            this.toValue = toValue;
            this.lerp = lerp;
            this.prepareEnd = prepareEnd;
            ease = DOTween.defaultEaseType;
            TweenManager.Add(this);
        }

        internal override bool Startup()
        {
            startValue = toPlugValue(getter());
            if (prepareEnd != null)
            {
                endValue = prepareEnd(startValue, endValue);
            }
            return true;
        }

        internal override void ApplyAt(int loopIndex, float timeInLoop)
        {
            T2 from = startValue;
            T2 to = endValue;
            if (loopType == LoopType.Incremental && loopIndex > 0)
            {
                from = lerp(startValue, endValue, loopIndex);
                to = lerp(startValue, endValue, loopIndex + 1);
            }
            float t = EaseManager.Evaluate(ease, curve, timeInLoop, duration);
            // ApplyAt does not read plugOptions, so options such as snapping have no effect on the
            // value set here, unlike DOTween, whose plugins apply a tween's options each time they
            // set its value.
            setter(toValue(lerp(from, to, t)));
        }
    }
}
