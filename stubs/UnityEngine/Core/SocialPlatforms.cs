// Stand-in for UnityEngine.SocialPlatforms (Unity engine): the namespace's plain enums; no social
// platform is signed in.
namespace UnityEngine.SocialPlatforms
{
	public enum TimeScope { Today = 0, Week = 1, AllTime = 2 }

	public enum UserState { Online = 0, OnlineAndAway = 1, OnlineAndBusy = 2, Offline = 3, Playing = 4 }
}
