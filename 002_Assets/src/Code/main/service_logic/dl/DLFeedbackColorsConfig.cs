/*
 * Holds Inspector-editable copies of the feedback colours, with the same defaults as
 * DLFeedbackColors; ApplyFeedbackColors copies each one into those statics, so colours read before
 * that call keep the defaults.
 */
using UnityEngine;

public class DLFeedbackColorsConfig : MonoBehaviour 
{
	public Color m_tapNow = new Color(1, 1, 1, 1);
	public Color m_default = new Color(.97f, 0.152f, 1, .40f);
	public Color m_perfect = new Color(0, 1, 0, .40f);
	public Color m_good = new Color(0.3f, 1, 0.3f, .40f);
	public Color m_ok = new Color(.97f, 0.152f, 1, .40f);
	public Color m_fail = new Color(1, 0, .25f, .40f);

	public void ApplyFeedbackColors()
	{
		DLFeedbackColors.TAP_NOW = m_tapNow;
		DLFeedbackColors.DEFAULT = m_default;
		DLFeedbackColors.PERFECT = m_perfect;
		DLFeedbackColors.GOOD = m_good;
		DLFeedbackColors.OK = m_ok;
		DLFeedbackColors.FAIL = m_fail;
	}
}
