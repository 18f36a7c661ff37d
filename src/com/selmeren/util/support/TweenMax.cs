using DG.Tweening;
using DG.Tweening.Core;
using UnityEngine;

namespace com.selmeren.util.support
{
	/// <summary>
	/// The TweenMax calls of the Flash-era code, carried out with DOTween. Times are in seconds.
	/// </summary>
	public static class TweenMax
	{
		/// <summary>
		/// A value reached through a getter and a setter, to be tweened by to().
		/// </summary>
		public class AnimValue<T>
		{
			public readonly DOGetter<T> getter;
			public readonly DOSetter<T> setter;

			public AnimValue(DOGetter<T> getter, DOSetter<T> setter)
			{
				this.getter = getter;
				this.setter = setter;
			}
		}

		/// <summary>
		/// Calls the callback once after the delay. Kill the returned tween to cancel the call.
		/// </summary>
		public static Tween delayedCall(double delay, TweenCallback callback)
		{
			return DOVirtual.DelayedCall((float) delay, callback);
		}

		/// <summary>
		/// delayedCall for the sound components: plays the sound after the delay; killing the
		/// returned tween cancels it.
		/// </summary>
		public static Tween delayedCallSound(float delay, TweenCallback callback)
		{
			return DOVirtual.DelayedCall(delay, callback);
		}

		/// <summary>
		/// Counts the value from what its getter gives when the tween starts to endValue.
		/// </summary>
		public static Tween to(AnimValue<long> target, double duration, long endValue, double delay, Ease ease, TweenCallback onStart, TweenCallback onComplete)
		{
			Tween tween = DOTween.To(target.getter, target.setter, endValue, (float) duration);
			return setup(tween, delay, ease, onStart, onComplete);
		}

		/// <summary>
		/// Scales the target: scale sets both x and y, scaleX or scaleY one axis, and an axis left
		/// null keeps its size; z is never changed. With overwrite, tweens already running on the
		/// target are killed first.
		/// </summary>
		public static Tween to(RectTransform target, double duration, bool overwrite, double? scale = null, double? scaleX = null, double? scaleY = null,
			double delay = 0, Ease ease = Ease.Unset, TweenCallback onStart = null, TweenCallback onComplete = null)
		{
			if (overwrite)
			{
				DOTween.Kill(target);
			}
			Vector3 end = target.localScale;
			if (scale.HasValue)
			{
				end.x = (float) scale.Value;
				end.y = (float) scale.Value;
			}
			if (scaleX.HasValue)
			{
				end.x = (float) scaleX.Value;
			}
			if (scaleY.HasValue)
			{
				end.y = (float) scaleY.Value;
			}
			Tween tween = target.DOScale(end, (float) duration);
			return setup(tween, delay, ease, onStart, onComplete);
		}

		private static Tween setup(Tween tween, double delay, Ease ease, TweenCallback onStart, TweenCallback onComplete)
		{
			if (delay > 0)
			{
				tween.SetDelay((float) delay);
			}
			if (ease != Ease.Unset)
			{
				tween.SetEase(ease);
			}
			if (onStart != null)
			{
				tween.OnStart(onStart);
			}
			if (onComplete != null)
			{
				tween.OnComplete(onComplete);
			}
			return tween;
		}
	}
}
