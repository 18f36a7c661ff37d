// Stand-in for DOTween (Demigiant), DG.Tweening.RotateMode: how DORotate reaches its angles.
namespace DG.Tweening
{
    public enum RotateMode
    {
        /// <summary>Takes the shortest way to the end angles (never more than 180 degrees an axis).</summary>
        Fast,
        /// <summary>Turns by the difference of the angles as given, even past 360 degrees.</summary>
        FastBeyond360
    }
}
