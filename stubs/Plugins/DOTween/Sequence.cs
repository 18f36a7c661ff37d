// Stand-in for DOTween (Demigiant), DG.Tweening.Sequence: tweens and intervals laid out
// on one timeline and played as one tween. A tween put into a sequence is driven only by it: it
// starts when the sequence reaches its place (its own delay counted in), and goes back to its start
// values when a looping sequence restarts.
using System.Collections.Generic;
using DG.Tweening.Core;

namespace DG.Tweening
{
    /// <summary>
    /// Plays nested tweens on one timeline: AddTween takes each accepted tween off the frame list,
    /// marks it as the sequence's, and stretches the duration to its end (start 1 plus delay 0.5
    /// plus a 2-second tween gives 3.5). ApplyAt eases the sequence's time, and Render sets each
    /// child to its own local time, in order when time moves forward and in reverse order when it
    /// goes back. Killing the sequence kills its children without their OnKill.
    /// </summary>
    public sealed class Sequence : Tween
    {
        private sealed class Item
        {
            public float start;
            public Tween tween;
        }

        private readonly List<Item> items = new List<Item>();
        private float renderedPosition;
        private int renderedLoop;
        private bool rendered;

        internal Sequence()
        {
            ease = Ease.Linear;
            TweenManager.Add(this);
        }

        private bool CanAdd(Tween t)
        {
            if (!active || startupDone)
            {
                UnityEngine.Debug.LogWarning("DOTween: a Sequence can't be changed once it has started or been killed");
                return false;
            }
            if (t == null || !t.active || t.sequenceParent != null || t.startupDone || t == this)
            {
                UnityEngine.Debug.LogWarning("DOTween: a tween can be added to one Sequence only, before it starts");
                return false;
            }
            return true;
        }

        internal void AddTween(float at, Tween t)
        {
            if (!CanAdd(t))
            {
                return;
            }
            TweenManager.Remove(t);
            t.sequenceParent = this;
            t.isPlaying = true;
            items.Add(new Item { start = at, tween = t });
            float end = at + t.delay + t.FullDuration;
            if (end > duration)
            {
                duration = end;
            }
        }

        internal void AddInterval(float interval)
        {
            if (!active || startupDone)
            {
                return;
            }
            duration += interval;
        }

        internal override bool Startup()
        {
            return true;
        }

        internal override void ApplyAt(int loopIndex, float timeInLoop)
        {
            Ease sequenceEase = ease == Ease.Unset ? Ease.Linear : ease;
            float p = duration <= 0 ? 0 : EaseManager.Evaluate(sequenceEase, curve, timeInLoop, duration) * duration;
            if (rendered && loopIndex != renderedLoop && loopType != LoopType.Yoyo)
            {
                // A new loop: the old one is played out to its end, then everything goes back to
                // its start before the new loop's time is laid out.
                Render(duration);
                Render(0);
            }
            Render(p);
            renderedLoop = loopIndex;
            rendered = true;
        }

        /// <summary>Lays the sequence's time p out on its tweens.</summary>
        private void Render(float p)
        {
            bool forward = p >= renderedPosition;
            if (forward)
            {
                for (int i = 0; i < items.Count && active; i++)
                {
                    Item item = items[i];
                    Tween t = item.tween;
                    float local = p - item.start - t.delay;
                    float full = t.FullDuration;
                    if (local < 0)
                    {
                        if (t.startupDone && t.position > 0)
                        {
                            t.Goto(0);
                        }
                        continue;
                    }
                    if (local > full)
                    {
                        local = full;
                    }
                    if (t.isComplete && local >= full)
                    {
                        continue;
                    }
                    t.Goto(local);
                }
            }
            else
            {
                for (int i = items.Count - 1; i >= 0 && active; i--)
                {
                    Tween t = items[i].tween;
                    if (!t.startupDone)
                    {
                        continue;
                    }
                    float local = p - items[i].start - t.delay;
                    float full = t.FullDuration;
                    if (local < 0)
                    {
                        local = 0;
                    }
                    if (local > full)
                    {
                        local = full;
                    }
                    if (local != t.position)
                    {
                        t.Goto(local);
                    }
                }
            }
            renderedPosition = p;
        }

        internal override void DoKill(bool withCallbacks)
        {
            if (!active)
            {
                return;
            }
            base.DoKill(withCallbacks);
            foreach (Item item in items)
            {
                item.tween.DoKill(false);
            }
        }
    }
}
