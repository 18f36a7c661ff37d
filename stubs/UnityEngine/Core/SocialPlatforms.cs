// Stand-in for UnityEngine.SocialPlatforms (Unity engine): the namespace, with its time scope of
// a leaderboard; no social platform is signed in.
namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today = 0, Week = 1, AllTime = 2 }
}
