/*
 * Carries one scored move iteration: move id, iteration index, timing result and points awarded.
 * DLGamePlayModel passes zero points for results other than GOOD or PERFECT.
 */
using System;

public class DLMoveScoreEventArgs : EventArgs
{
	private DLResult m_result;
	private string m_moveId;
	private int m_moveItr;
	private int m_points; 

	public DLMoveScoreEventArgs( string moveId, int moveItr, DLResult result, int points )
	{
		m_moveId = moveId;
		m_moveItr = moveItr;
		m_result = result;
		m_points = points;
	}

	public float Points { get{ return m_points; } }
	public DLResult Result{ get{ return m_result; } }
	public string MoveId { get{ return m_moveId; } }
	public int MoveItr { get{ return m_moveItr; } }
}
