// Stand-in for EZ GUI's SpriteText: a text label; holds its text, colour, size settings and hidden
// state. No drawing.
using UnityEngine;

public class SpriteText : MonoBehaviour
{
	public string text = "";
	public Color color = Color.white;
	public float characterSize = 1f;
	public float lineSpacing = 1.1f;
	public float maxWidth;
	protected bool m_hidden;

	public string Text
	{
		get{ return text; }
		set{ text = value; }
	}

	public Color Color
	{
		get{ return color; }
		set{ SetColor(value); }
	}

	public void Hide(bool tf)
	{
		m_hidden = tf;
	}

	public bool IsHidden()
	{
		return m_hidden;
	}

	public void SetColor(Color c)
	{
		color = c;
	}

	public void SetCharacterSize(float size)
	{
		characterSize = size;
	}

	public void SetLineSpacing(float spacing)
	{
		lineSpacing = spacing;
	}
}
