// Stand-in for the Facebook SDK's Facebook.Unity.IGraphResult: the answer to a Graph API call.
namespace Facebook.Unity
{
    public interface IGraphResult : IResult
    {
    }
}
