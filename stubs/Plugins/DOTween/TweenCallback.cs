// Stand-in for DOTween (Demigiant), DG.Tweening.TweenCallback: the callbacks a tween raises.
namespace DG.Tweening
{
    public delegate void TweenCallback();
}
