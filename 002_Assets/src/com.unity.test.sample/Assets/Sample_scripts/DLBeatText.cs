/*
 * Drives one SpriteText, preferring m_staticText and otherwise the object m_text manages. It can
 * set the text, hide it, or tint it between two feedback colors.
 */
using UnityEngine;
 
public class DLBeatText : MonoBehaviour
{
	// editor fields
	public LLLabelPlacement m_text;
	public SpriteText m_staticText;
    private Color m_offColor = DLFeedbackColors.DEFAULT;
    private Color m_onColor = DLFeedbackColors.TAP_NOW;

    // accessors
	private SpriteText Text { get { return m_staticText != null ? m_staticText : m_text.ManagedObject; } }

    // public methods
    public void DisplayAtPctOff ( float pctOff )
    {
        // Linear blend: a pctOff of 0 gives the on color and 1 gives the off color, while 0.25
        // gives 75% on plus 25% off. Other values are not clamped.
        Color c = m_onColor * (1.0f - pctOff) + m_offColor * pctOff;
		Text.SetColor(c);
    }

	public void SetText(string s)
	{
		Text.Text = s;
	}

	public void Hide(bool tf)
	{
		Text.Hide(tf);
	}
}
