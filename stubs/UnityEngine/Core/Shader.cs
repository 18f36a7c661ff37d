// Stand-in for UnityEngine.Shader (Unity engine): a shader known by name.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		internal Shader(string name)
		{
			this.name = name;
		}

		public static Shader Find(string name)
		{
			return new Shader(name);
		}

		public static int PropertyToID(string name)
		{
			return name.GetHashCode();
		}

		public int maximumLOD { get; set; }
		public bool isSupported { get { return true; } }
	}
}
