using UnityEngine;

public class SamplePlayControlsView : MBView, Clippable
{
	public UIButton m_playButton;
	public UIButton m_pauseButton;

	public UIButton PlayButton
	{
		get
		{
			return m_playButton;
		}
	}

	public UIButton PauseButton
	{
		get
		{
			return m_pauseButton;
		}
	}
}
