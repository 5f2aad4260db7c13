using System;

/// <summary>
/// What the avatar is animating: the clip asked for and whether it plays
/// or is paused. The avatar's renderer plays the clip.
/// </summary>
public class CyneVikAnimModel
{
	public enum AnimState
	{
		IDLE,
		PLAYING,
		PAUSED
	}

	AnimState m_state = AnimState.IDLE;
	string m_clipName;

	public event EventHandler StateUpdated;

	public AnimState State
	{
		get{
			return m_state;
		}
	}

	public string ClipName
	{
		get{
			return m_clipName;
		}
	}

	public void PlayAnim(string clipName, float speed, float fadeLength)
	{
		m_clipName = clipName;
		SetState(AnimState.PLAYING);
	}

	public void Pause()
	{
		if(m_state == AnimState.PLAYING){
			SetState(AnimState.PAUSED);
		}
	}

	public void Resume()
	{
		if(m_state == AnimState.PAUSED){
			SetState(AnimState.PLAYING);
		}
	}

	void SetState(AnimState state)
	{
		m_state = state;
		if(StateUpdated != null){
			StateUpdated(this, EventArgs.Empty);
		}
	}
}
