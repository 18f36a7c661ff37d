// Stand-in for the Facebook SDK's Facebook.Unity.IAppLinkResult: the link the app was opened with.
namespace Facebook.Unity
{
    public interface IAppLinkResult : IResult
    {
        string Url { get; }

        string TargetUrl { get; }
    }
}
