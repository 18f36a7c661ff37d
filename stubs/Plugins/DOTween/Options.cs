// Stand-in for DOTween (Demigiant), DG.Tweening.Plugins.Options: the per-type option structs that
// name a TweenerCore's kind (float, vector, colour, rotation, other).
namespace DG.Tweening.Plugins.Options
{
    public struct FloatOptions
    {
        public bool snapping;
    }

    public struct VectorOptions
    {
        public bool snapping;
    }

    public struct ColorOptions
    {
        public bool alphaOnly;
    }

    public struct QuaternionOptions
    {
        public RotateMode rotateMode;
    }

    public struct NoOptions
    {
    }
}
