// Stand-in for the Unity engine's Material: holds its color and textures by property name.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Material : Object
	{
		private readonly Dictionary<string, Color> m_colors = new Dictionary<string, Color>();
		private readonly Dictionary<string, Texture> m_textures = new Dictionary<string, Texture>();

		public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }

		public Color GetColor(string name) { Color c; return m_colors.TryGetValue(name, out c) ? c : Color.white; }

		public void SetColor(string name, Color c) { m_colors[name] = c; }

		public Texture GetTexture(string name) { Texture t; return m_textures.TryGetValue(name, out t) ? t : null; }

		public void SetTexture(string name, Texture t) { m_textures[name] = t; }
	}
}
