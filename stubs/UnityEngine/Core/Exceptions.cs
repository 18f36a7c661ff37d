// Stand-in for the Unity engine's exceptions (UnityEngine namespace).
using System;

namespace UnityEngine
{
	public class UnityException : Exception
	{
		public UnityException() : base("A Unity Runtime error occurred!") { }
		public UnityException(string message) : base(message) { }
		public UnityException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class MissingReferenceException : Exception
	{
		public MissingReferenceException() { }
		public MissingReferenceException(string message) : base(message) { }
	}

	public class MissingComponentException : Exception
	{
		public MissingComponentException() { }
		public MissingComponentException(string message) : base(message) { }
	}

	public sealed class AndroidJavaException : Exception
	{
		public AndroidJavaException(string message) : base(message) { }
	}
}
