/*
 * Blinks an avatar by flipping its model's EyesOpen on a timer. InitWith schedules the first
 * blink, Detach stops it, and Update acts once Time.time passes the scheduled time.
 */
using UnityEngine;


public class CyneVikAutoBlinkController : MonoBehaviour, CyneVikBlinkController
{
	private float m_nextUpdateTime;
	private CyneVikModel m_avatarModel; 
	
	public float m_minBlinkInterval = 3.0f;
	public float m_maxBlinkInterval = 8.0f;
	public float m_minBlinkDuration = 0.2f;
	public float m_maxBlinkDuration = 0.4f;
	
	public void InitWith(CyneVikModel m)
	{
		m_avatarModel = m;
		m_nextUpdateTime = NextBlink();	
	}
	
	public void Detach()
	{
		m_avatarModel = null;
	}
	
	private void Update()
	{
		if (m_avatarModel != null && Time.time > m_nextUpdateTime)
		{
			// The assignment flips EyesOpen and tests the new value. With the defaults, reopened
			// eyes wait 3 to 8 seconds and closed eyes reopen after 0.2 to 0.4 seconds.
			if (m_avatarModel.EyesOpen = !m_avatarModel.EyesOpen)
			{
				m_nextUpdateTime = NextBlink();
			}
			else
			{
				m_nextUpdateTime = BlinkDur();
			}	
		}
	}
	
	private float NextBlink()
	{
		return Time.time + m_minBlinkInterval + (m_maxBlinkInterval - m_minBlinkInterval) * Random.value;
	}
	
	private float BlinkDur()
	{
		return Time.time + m_minBlinkDuration + (m_maxBlinkDuration - m_minBlinkDuration) * Random.value;
	}
}
