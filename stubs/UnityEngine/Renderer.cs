// Stand-in for the Unity engine's Renderer: holds its materials; nothing is drawn.
namespace UnityEngine
{
	public class Renderer : Component
	{
		private Material[] m_materials = { new Material() };

		public bool enabled = true;

		/** A unit quad at the object's place and scale. */
		public Bounds bounds { get { return new Bounds(transform.position, transform.localScale); } }

		public Material material { get { return m_materials[0]; } set { m_materials[0] = value; } }

		public Material sharedMaterial { get { return m_materials[0]; } set { m_materials[0] = value; } }

		public Material[] sharedMaterials { get { return m_materials; } set { m_materials = value; } }
	}
}
