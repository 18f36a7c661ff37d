// Stand-in for UnityEngine.Shader (Unity engine): a shader known by name.
namespace UnityEngine
{
	public sealed class Shader : Object
	{
		private Shader(string name)
		{
			this.name = name;
		}

		public static Shader Find(string name)
		{
			return new Shader(name);
		}
	}
}
