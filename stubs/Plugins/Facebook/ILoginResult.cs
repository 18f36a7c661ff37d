// Stand-in for the Facebook SDK's Facebook.Unity.ILoginResult: the answer to a login.
namespace Facebook.Unity
{
    public interface ILoginResult : IResult
    {
    }
}
