// Stand-in for UnityEngine.Assertions (Unity engine): the namespace, with Assert, whose failed
// checks are logged as errors (Unity's default).
namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static void IsTrue(bool condition, string message)
		{
			if (!condition)
				Debug.LogError("Assertion failed. Value was False\n" + message);
		}
	}
}
