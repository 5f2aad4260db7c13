// Stand-in for EZ GUI's SpriteRoot: the base of its sprites, drawn by a mesh renderer; holds hidden state,
// colour and size. No drawing.
using UnityEngine;

[RequireComponent(typeof(MeshRenderer))]
public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;
	public float width;
	public float height;
	protected bool m_hidden;
	protected bool m_started;

	public bool Started
	{
		get{ return m_started; }
	}

	public virtual void Start()
	{
		m_started = true;
	}

	public virtual void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public virtual void SetColor(Color c)
	{
		color = c;
	}

	public virtual void SetSize(float width, float height)
	{
		this.width = width;
		this.height = height;
	}
}
