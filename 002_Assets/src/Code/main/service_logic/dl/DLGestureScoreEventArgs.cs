using System;

public class DLGestureScoreEventArgs : EventArgs
{
	private DLResult m_result;

	public DLGestureScoreEventArgs( DLResult result )
	{
		m_result = result;
	}

	public DLResult Result{ get{ return m_result; } }
}
