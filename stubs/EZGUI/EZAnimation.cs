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
		By,
		To,
		FromTo
	}

	public enum EASING_TYPE
	{
		Linear,
		SinusoidalInOut
	}
}
