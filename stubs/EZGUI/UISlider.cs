// Stand-in for EZ GUI's UISlider: holds its value, from 0 to 1; a drag sets it and calls the
// value-changed delegate.
using UnityEngine;

public class UISlider : AutoSpriteControlBase
{
	protected float m_value;

	public float Value
	{
		get{ return m_value; }
		set{
			m_value = Mathf.Clamp01(value);
			if(changeDelegate != null){
				changeDelegate(this);
			}
		}
	}
}
