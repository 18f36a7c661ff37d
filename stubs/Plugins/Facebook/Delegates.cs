// Stand-in for the Facebook SDK's Facebook.Unity callbacks: FacebookDelegate, InitDelegate and
// HideUnityDelegate.
namespace Facebook.Unity
{
    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);
}
