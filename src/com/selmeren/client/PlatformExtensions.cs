namespace com.selmeren.client
{
	using UnityEngine;
	using Code.Plugins.Android;

	/// <summary>
	/// Which store's device the client runs on.
	/// </summary>
	public static class PlatformExtensions
	{
		/// <summary>
		/// An Android device made by Amazon.
		/// </summary>
		public static bool IsAmazon(this RuntimePlatform platform)
		{
			return platform == RuntimePlatform.Android && AndroidUtils.IsAmazonPlatform();
		}
	}
}
