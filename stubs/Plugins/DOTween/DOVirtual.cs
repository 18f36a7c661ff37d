// Stand-in for DOTween (Demigiant), DG.Tweening.DOVirtual: tweens with no target.
namespace DG.Tweening
{
    public static class DOVirtual
    {
        /// <summary>
        /// Calls the callback once, after delay seconds (of real time unless ignoreTimeScale is
        /// false). Kill the returned tween to cancel the call.
        /// </summary>
        public static Tween DelayedCall(float delay, TweenCallback callback, bool ignoreTimeScale = true)
        {
            Sequence s = DOTween.Sequence();
            s.AddInterval(delay);
            s.onStepComplete = callback;
            s.isIndependentUpdate = ignoreTimeScale;
            return s;
        }
    }
}
