// Stand-in for DOTween (Demigiant), DG.Tweening.Tween: the base of tweens and sequences. A tween
// waits its delay, then moves over its duration (times its loops) on the frames' time, raising
// OnStart, OnUpdate, OnStepComplete, OnComplete and OnKill; a finished tween kills itself. As in
// DOTween's safe mode, a tween whose target was destroyed, or whose setter throws, is killed
// quietly, and an exception inside a callback is logged.
using System;
using DG.Tweening.Core;

namespace DG.Tweening
{
    public abstract class Tween
    {
        internal object id;
        internal object target;
        internal float delay;
        internal float duration;
        internal int loops = 1;
        internal LoopType loopType = LoopType.Restart;
        internal Ease ease = Ease.OutQuad;
        internal UnityEngine.AnimationCurve curve;
        internal bool isIndependentUpdate;

        internal TweenCallback onStart;
        internal TweenCallback onUpdate;
        internal TweenCallback onStepComplete;
        internal TweenCallback onComplete;
        internal TweenCallback onKill;

        internal bool active = true;
        internal bool isPlaying = true;
        internal bool isComplete;
        internal bool startupDone;
        internal bool delayComplete;
        internal float elapsedDelay;
        internal float position;
        internal int completedLoops;
        internal Sequence sequenceParent;
        private bool onStartFired;

        /// <summary>The time one run takes through all its loops (one loop when they are infinite).</summary>
        internal float FullDuration
        {
            get { return loops < 0 ? duration : duration * loops; }
        }

        /// <summary>Reads the start values once, when the tween first moves. False kills the tween.</summary>
        internal abstract bool Startup();

        /// <summary>Sets the target to the value at the given time inside one loop.</summary>
        internal abstract void ApplyAt(int loopIndex, float timeInLoop);

        /// <summary>One frame of an independent (not nested) tween.</summary>
        internal void Advance(float deltaTime)
        {
            if (!active || !isPlaying || isComplete || sequenceParent != null)
            {
                return;
            }
            if (!delayComplete)
            {
                elapsedDelay += deltaTime;
                if (elapsedDelay < delay)
                {
                    return;
                }
                deltaTime = elapsedDelay - delay;
                elapsedDelay = delay;
                delayComplete = true;
            }
            Goto(position + deltaTime);
        }

        /// <summary>
        /// Moves the tween to a position (after its delay, across loops), applies the value and
        /// raises the callbacks that the move passes.
        /// </summary>
        internal void Goto(float toPosition)
        {
            if (!active)
            {
                return;
            }
            if (!startupDone)
            {
                startupDone = true;
                if (!RunSafely(() => Startup()))
                {
                    return;
                }
            }
            if (!onStartFired)
            {
                onStartFired = true;
                Fire(onStart);
                if (!active)
                {
                    return;
                }
            }

            float full = loops < 0 ? float.PositiveInfinity : duration * loops;
            if (toPosition < 0)
            {
                toPosition = 0;
            }
            bool complete = loops >= 0 && toPosition >= full;
            if (complete)
            {
                toPosition = full;
            }
            int loopsBefore = completedLoops;
            position = toPosition;

            int loopIndex;
            float timeInLoop;
            if (duration <= 0)
            {
                completedLoops = loops < 0 ? loopsBefore + 1 : loops;
                loopIndex = loops > 0 ? loops - 1 : 0;
                timeInLoop = 0;
                complete = loops >= 0;
            }
            else if (complete)
            {
                completedLoops = loops;
                loopIndex = loops - 1;
                timeInLoop = duration;
            }
            else
            {
                completedLoops = (int)(toPosition / duration);
                loopIndex = completedLoops;
                timeInLoop = toPosition - completedLoops * duration;
            }
            if (!complete)
            {
                isComplete = false;
            }
            if (loopType == LoopType.Yoyo && loopIndex % 2 == 1)
            {
                timeInLoop = duration - timeInLoop;
            }

            if (!ApplySafely(loopIndex, timeInLoop))
            {
                return;
            }
            Fire(onUpdate);
            if (onStepComplete != null)
            {
                for (int i = Math.Min(completedLoops - loopsBefore, 2); i > 0 && active; i--)
                {
                    Fire(onStepComplete);
                }
            }
            if (complete && !isComplete && active)
            {
                isComplete = true;
                if (sequenceParent == null)
                {
                    isPlaying = false;
                }
                Fire(onComplete);
                if (sequenceParent == null)
                {
                    Kill(false);
                }
            }
        }

        internal void Play()
        {
            if (!active || isComplete || sequenceParent != null)
            {
                return;
            }
            isPlaying = true;
        }

        /// <summary>Sends the tween to its end and raises its callbacks; infinite loops never end.</summary>
        internal void Complete()
        {
            if (!active || loops < 0 || sequenceParent != null || isComplete)
            {
                return;
            }
            delayComplete = true;
            elapsedDelay = delay;
            Goto(FullDuration);
        }

        /// <summary>
        /// Stops the tween for good, after sending it to its end when asked; raises OnKill. (Also
        /// reachable without a using of DG.Tweening; TweenExtensions.Kill() is the null-safe form.)
        /// </summary>
        public void Kill(bool complete)
        {
            if (!active || sequenceParent != null)
            {
                return;
            }
            if (complete)
            {
                Complete();
                if (!active)
                {
                    return;
                }
            }
            DoKill(true);
        }

        internal virtual void DoKill(bool withCallbacks)
        {
            if (!active)
            {
                return;
            }
            active = false;
            isPlaying = false;
            TweenManager.Remove(this);
            if (withCallbacks)
            {
                Fire(onKill);
            }
        }

        private bool ApplySafely(int loopIndex, float timeInLoop)
        {
            if (target is UnityEngine.Object unityTarget && unityTarget == null)
            {
                DoKill(false);
                return false;
            }
            return RunSafely(() =>
            {
                ApplyAt(loopIndex, timeInLoop);
                return true;
            });
        }

        private bool RunSafely(Func<bool> step)
        {
            try
            {
                if (step())
                {
                    return true;
                }
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("DOTween: a tween's target could not be set and the tween was killed: " + e.Message);
            }
            DoKill(false);
            return false;
        }

        internal static void Fire(TweenCallback callback)
        {
            if (callback == null)
            {
                return;
            }
            try
            {
                callback();
            }
            catch (Exception e)
            {
                UnityEngine.Debug.LogWarning("DOTween: an error inside a tween callback was caught: " + e);
            }
        }
    }
}
