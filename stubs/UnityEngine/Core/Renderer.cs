// Stand-in for UnityEngine.Renderer and MeshRenderer (Unity engine): they keep their materials
// and shadow setting; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		[SerializeField] private Material[] m_Materials = new Material[0];
		private bool m_Instanced;

		[field: SerializeField] public UnityEngine.Rendering.ShadowCastingMode shadowCastingMode { get; set; } = UnityEngine.Rendering.ShadowCastingMode.On;

		/// Like Unity, the first read makes the renderer's own copies of its materials.
		public Material[] materials
		{
			get
			{
				if (!m_Instanced)
				{
					for (int i = 0; i < m_Materials.Length; i++)
						if ((object)m_Materials[i] != null)
							m_Materials[i] = (Material)Object.Instantiate(m_Materials[i]);
					m_Instanced = true;
				}
				return (Material[])m_Materials.Clone();
			}
		}
	}

	public class MeshRenderer : Renderer
	{
	}
}

namespace UnityEngine.Rendering
{
	public enum ShadowCastingMode { Off = 0, On = 1, TwoSided = 2, ShadowsOnly = 3 }
}
