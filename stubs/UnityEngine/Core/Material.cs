// Stand-in for UnityEngine.Material (Unity engine): a shader and the values set on it.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, object> m_Values = new Dictionary<string, object>();

		public Material(Shader shader)
		{
			this.shader = shader;
			name = (object)shader != null ? shader.name : "";
		}

		public Material(Material source)
		{
			shader = source.shader;
			name = source.name;
			m_Values = new Dictionary<string, object>(source.m_Values);
			renderQueue = source.renderQueue;
		}

		public Shader shader { get; set; }
		public int renderQueue { get; set; } = -1;
		public string[] shaderKeywords { get; set; } = new string[0];

		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
		public Vector2 mainTextureOffset { get { return GetVector("_MainTex_ST_Offset"); } set { SetVector("_MainTex_ST_Offset", value); } }
		public Vector2 mainTextureScale { get { object v; return m_Values.TryGetValue("_MainTex_ST_Scale", out v) ? (Vector2)(Vector4)v : Vector2.one; } set { SetVector("_MainTex_ST_Scale", value); } }

		private T Get<T>(string name, T fallback)
		{
			object v;
			return m_Values.TryGetValue(name, out v) && v is T ? (T)v : fallback;
		}

		public bool HasProperty(string name) { return m_Values.ContainsKey(name); }
		public void SetColor(string name, Color value) { m_Values[name] = value; }
		public Color GetColor(string name) { return Get(name, Color.white); }
		public void SetFloat(string name, float value) { m_Values[name] = value; }
		public float GetFloat(string name) { return Get(name, 0f); }
		public void SetInt(string name, int value) { m_Values[name] = (float)value; }
		public int GetInt(string name) { return (int)Get(name, 0f); }
		public void SetVector(string name, Vector4 value) { m_Values[name] = value; }
		public Vector4 GetVector(string name) { return Get(name, Vector4.zero); }
		public void SetTexture(string name, Texture value) { m_Values[name] = value; }
		public Texture GetTexture(string name) { return Get<Texture>(name, null); }
		public void EnableKeyword(string keyword) { }
		public void DisableKeyword(string keyword) { }
		public void CopyPropertiesFromMaterial(Material mat) { foreach (var kv in mat.m_Values) m_Values[kv.Key] = kv.Value; }
	}
}
