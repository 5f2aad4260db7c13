using System;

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
	float m_speed;
	float m_clipTime;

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
		m_speed = speed;
		m_clipTime = 0f;
		SetState(AnimState.PLAYING);
	}

	public void Advance(float deltaTime, float clipLength)
	{
		if(m_state != AnimState.PLAYING){
			return;
		}
		m_clipTime += deltaTime * m_speed;
		if(m_clipTime >= clipLength){
			m_clipName = null;
			SetState(AnimState.IDLE);
		}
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
