/*
 * Short aliases for DOTween Ease values grouped by curve family, plus Sequence extension methods
 * with lowercase names that forward to DOTween or insert several tweens at one time. VKey wraps a
 * struct in a reference type that compares and hashes by the wrapped value.
 */
using System;
using UnityEngine;
using DG.Tweening;
using com.selmeren.client;


namespace  com.selmeren.util.support
{
    public static class Sine
    {
        public static Ease easeOut = Ease.OutSine;
        public static Ease easeIn = Ease.InSine;
    }

    public static class Linear
    {
        public static Ease easeIn = Ease.Linear;
    }

    public static class Circ
    {
        public static Ease easeIn = Ease.InCirc;
        public static Ease easeOut = Ease.OutCirc;
        public static Ease easeInOut = Ease.InOutCirc;
    }

    public static class Quint
    {
        public static Ease easeIn = Ease.InQuint;
        public static Ease easeOut = Ease.OutQuint;
        public static Ease easeInOut = Ease.InOutQuint;
    }

    public static class Expo
    {
        public static Ease easeIn = Ease.InExpo;
        public static Ease easeOut = Ease.OutExpo;
        public static Ease easeInOut = Ease.InOutExpo;
    }


    public static class SequenceExtentions
    {
        public static Sequence append(this Sequence s, Tween t) => s.Append(t);

        /// <summary>
        /// The sequence's total duration is read once before the loop, and each tween is inserted
        /// at that point, so they run together rather than one after another.
        /// </summary>
        public static Sequence appendMultiple(this Sequence s, params Tween[] tweens)
        {            

            var currentPos = s.Duration();
            foreach (var t in tweens)
            {
                s.Insert(currentPos, t);                
            }
            return s;
        }

        /// <summary>
        /// Like appendMultiple, but the tweens start together at the time the caller passes.
        /// </summary>
        public static Sequence insertMultiple(this Sequence s, float currentPos, params Tween[] tweens)
        {
            foreach (var t in tweens)
            {
                s.Insert(currentPos, t);
            }
            return s;
        }

        /// <summary>
        /// Takes the tween before the time, the reverse of Sequence.Insert, and narrows the double
        /// to float.
        /// </summary>
        public static Sequence insert(this Sequence s, Tween t, double time) => s.Insert((float)time, t);

        public static float duration(this Sequence s) => s.Duration();

        public static float currentTime(this Sequence s) => s.Elapsed();
    }
    
    /// <summary>
    /// Lets a value type be used where a reference is needed: two VKey&lt;int&gt; holding 5 are
    /// equal and hash alike, and Equals returns false for null or any other type.
    /// </summary>
    public class VKey<T> where T : struct
    {
        public T value;

        public VKey(T value)
        {
            this.value = value;
        }

        public override bool Equals(object obj)
        {
            if (obj is VKey<T>)
            {
                var val = obj as VKey<T>;
                return value.Equals(val.value);
            }

            return false;
        }

        public override int GetHashCode()
        {
            return value.GetHashCode();
        }

        public static implicit operator VKey<T>(T value) => new VKey<T>(value);
        public static explicit operator T(VKey<T> value) => value.value;
    }


  }
