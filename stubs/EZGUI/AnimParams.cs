// Stand-in for EZ GUI's AnimParams: one animation of an EZTransition. Only its end state is applied.
using UnityEngine;

public class AnimParams
{
	public EZAnimation.ANIM_MODE mode;
	public Vector3 vec;
	public Vector3 vec2;
	public EZAnimation.EASING_TYPE easing;
	public float duration;
	EZAnimation.ANIM_TYPE m_type;

	public AnimParams(EZAnimation.ANIM_TYPE type)
	{
		m_type = type;
	}

	// Puts the subject where the animation leaves it: at vec2 (FromTo).
	internal void End(Transform subject)
	{
		if(m_type == EZAnimation.ANIM_TYPE.Translate){
			subject.localPosition = vec2;
		}
		else if(m_type == EZAnimation.ANIM_TYPE.Rotate){
			subject.localEulerAngles = vec2;
		}
	}
}
