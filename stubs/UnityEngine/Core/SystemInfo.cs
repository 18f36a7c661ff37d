// Stand-in for UnityEngine.SystemInfo (Unity engine): answers from the machine the stand-in
// runs on; it has no graphics device.
using System;
using System.Runtime.InteropServices;

namespace UnityEngine
{
	public sealed class SystemInfo
	{
		public static string operatingSystem { get { return RuntimeInformation.OSDescription; } }
		public static string deviceModel { get { return RuntimeInformation.OSArchitecture + " " + Environment.MachineName; } }
		public static string graphicsDeviceVersion { get { return "NULL 1.0 [1.0]"; } }
	}
}
