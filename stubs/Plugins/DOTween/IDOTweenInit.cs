// Stand-in for DOTween (Demigiant), DG.Tweening.IDOTweenInit: what DOTween.Init gives back.
namespace DG.Tweening
{
    public interface IDOTweenInit
    {
        IDOTweenInit SetCapacity(int tweenersCapacity, int sequencesCapacity);
    }
}
