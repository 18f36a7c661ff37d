// Stand-in for the Facebook SDK's Facebook.Unity.OGActionType: what an app request does with its object.
namespace Facebook.Unity
{
    public enum OGActionType
    {
        SEND,
        ASKFOR,
        TURN
    }
}
