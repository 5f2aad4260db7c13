/**
 * How far off a gesture or a move iteration was: 0 is perfect, 1 is a miss. The adjusted
 * pct off (a more forgiving one where a gesture has one) gives the result type and the points.
 */
public class DLResult {
	private float m_realPctOff;
	private float m_adjustedPctOff;

	public DLResult(float realPctOff, float adjustedPctOff) {
		UpdateResult(realPctOff, adjustedPctOff);
	}

	public void UpdateResult(float realPctOff, float adjustedPctOff) {
		m_realPctOff = realPctOff;
		m_adjustedPctOff = adjustedPctOff;
	}

	public float RealPctOff { get { return m_realPctOff; } }

	public float AdjustedPctOff { get { return m_adjustedPctOff; } }

	public DLResultType ResultType { get { return DLGesturePresenterUtil.GestureResultFor(m_adjustedPctOff); } }
}
