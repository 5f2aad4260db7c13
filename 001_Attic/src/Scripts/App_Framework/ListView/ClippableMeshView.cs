using UnityEngine;

/// <summary>
/// A textured mesh that a list cell can clip (an album thumbnail,
/// an ad). It holds its texture.
/// </summary>
public class ClippableMeshView : MBView, Clippable
{
	protected Texture2D m_texture;

	public void UpdateTexture(Texture2D texture)
	{
		m_texture = texture;
	}
}
