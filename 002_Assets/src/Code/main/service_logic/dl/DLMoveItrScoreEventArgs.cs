using System;

public class DLMoveItrScoreEventArgs : EventArgs
{
	private DLResult m_result;
	private string m_moveId;
	private int m_moveItr;

	public DLMoveItrScoreEventArgs( string moveId, int moveItr, DLResult result )
	{
		m_moveId = moveId;
		m_moveItr = moveItr;
		m_result = result;
	}

	public DLResult Result{ get{ return m_result; } }
	public string MoveId { get{ return m_moveId; } }
	public int MoveItr { get{ return m_moveItr; } }
}
