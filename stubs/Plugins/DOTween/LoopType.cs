// Stand-in for DOTween (Demigiant), DG.Tweening.LoopType: how a looping tween restarts.
namespace DG.Tweening
{
    public enum LoopType
    {
        Restart,
        Yoyo,
        Incremental
    }
}
