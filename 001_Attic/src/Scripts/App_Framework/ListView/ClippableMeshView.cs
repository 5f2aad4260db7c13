using UnityEngine;

public class ClippableMeshView : MBView, Clippable, TTUITexture
{
	protected Texture2D m_texture;

	public void UpdateTexture(Texture2D texture)
	{
		m_texture = texture;
	}

	public Texture2D UITexture
	{
		get{ return m_texture; }
		set{ UpdateTexture(value); }
	}

	public void ResetTexture()
	{
		m_texture = null;
	}

	public void Hide(bool tf)
	{
		gameObject.SetActive(!tf);
	}
}
