// Stand-in for UnityEngine.Assertions.Assert (Unity engine): checks that log an assertion error
// through Debug when they fail (Unity's default, raiseExceptions false).
namespace UnityEngine.Assertions
{
	public static class Assert
	{
		public static bool raiseExceptions = false;

		private static void Fail(string message, string userMessage)
		{
			string text = "Assertion failed. " + message + (string.IsNullOrEmpty(userMessage) ? "" : "\n" + userMessage);
			if (raiseExceptions)
				throw new AssertionException(message, userMessage);
			Debug.LogAssertion(text);
		}

		public static void IsTrue(bool condition) { IsTrue(condition, null); }
		public static void IsTrue(bool condition, string message) { if (!condition) Fail("Value was False", message); }
		public static void IsFalse(bool condition) { IsFalse(condition, null); }
		public static void IsFalse(bool condition, string message) { if (condition) Fail("Value was True", message); }
		public static void IsNull(object value) { IsNull(value, null); }
		public static void IsNull(object value, string message) { if (!IsNullLike(value)) Fail("Value was not Null", message); }
		public static void IsNotNull(object value) { IsNotNull(value, null); }
		public static void IsNotNull(object value, string message) { if (IsNullLike(value)) Fail("Value was Null", message); }
		public static void AreEqual<T>(T expected, T actual) { AreEqual(expected, actual, null); }
		public static void AreEqual<T>(T expected, T actual, string message) { if (!System.Collections.Generic.EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Values are not equal.\nExpected: " + expected + " == " + actual, message); }
		public static void AreNotEqual<T>(T expected, T actual) { AreNotEqual(expected, actual, null); }
		public static void AreNotEqual<T>(T expected, T actual, string message) { if (System.Collections.Generic.EqualityComparer<T>.Default.Equals(expected, actual)) Fail("Values are equal.\nExpected: " + expected + " != " + actual, message); }

		private static bool IsNullLike(object value)
		{
			Object o = value as Object;
			return value == null || (o is Object && o == null);
		}
	}

	public class AssertionException : System.Exception
	{
		private string m_UserMessage;
		public AssertionException(string message, string userMessage) : base(message) { m_UserMessage = userMessage; }
		public override string Message { get { return m_UserMessage == null ? base.Message : base.Message + "\n" + m_UserMessage; } }
	}
}
