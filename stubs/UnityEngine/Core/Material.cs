// Stand-in for UnityEngine.Material (Unity engine): a shader, its enabled keywords and the
// colours and textures set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// Unity's Material also has SetFloat, SetInt, color and mainTexture; only colours, textures
	/// and keywords are kept here.
	/// </summary>
	public class Material : Object
	{
		private readonly Dictionary<string, Color> m_Colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();
		private readonly HashSet<string> m_Keywords = new HashSet<string>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = (object)shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Colors = new Dictionary<string, Color>(source.m_Colors);
			m_Textures = new Dictionary<string, Texture>(source.m_Textures);
			m_Keywords = new HashSet<string>(source.m_Keywords);
		}

		public Shader shader { get; set; }

		public void SetColor(string name, Color value) { m_Colors[name] = value; }

		public Color GetColor(string name)
		{
			Color c;
			return m_Colors.TryGetValue(name, out c) ? c : Color.white;
		}

		public void SetTexture(string name, Texture value) { m_Textures[name] = value; }

		public Texture GetTexture(string name)
		{
			Texture t;
			return m_Textures.TryGetValue(name, out t) ? t : null;
		}

		public void EnableKeyword(string keyword) { m_Keywords.Add(keyword); }
		public void DisableKeyword(string keyword) { m_Keywords.Remove(keyword); }
		public bool IsKeywordEnabled(string keyword) { return m_Keywords.Contains(keyword); }
	}
}
