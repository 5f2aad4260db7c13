// Stand-in for EZ GUI's EZAnimation: only the kinds, modes and easings the game names.
public class EZAnimation
{
	public enum ANIM_TYPE
	{
		Translate,
		Rotate
	}

	public enum ANIM_MODE
	{
		FromTo
	}

	public enum EASING_TYPE
	{
		SinusoidalInOut
	}
}
