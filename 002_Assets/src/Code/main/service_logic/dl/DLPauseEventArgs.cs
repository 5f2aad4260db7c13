/*
 * Event payload naming why play paused, such as options, tutorial or inactivity.
 */
using System;

public class DLPauseEventArgs : EventArgs
{
	private DLPauseType m_type;
	
	public DLPauseEventArgs( DLPauseType t )
	{
		m_type = t;
	}
	
	public DLPauseType PauseType { get{ return m_type; } }
}
