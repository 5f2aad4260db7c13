/*
 * Extends a UI button with an optional loading spinner, currency icon and gold note quantity
 * label. When disabled, it dims both the button and its text to half alpha.
 */
using UnityEngine;

public class PackDetailsBuyButton : UIButton {

    public PackedSprite m_loadingCircle;
    public PackedSprite m_currencyIcon;
    public SpriteText m_goldNoteQtyLabel;


    public SpriteText GoldNoteQtyLabel {
		get { return m_goldNoteQtyLabel; }
	}

    public void
    DisplayCurrencyIcon(bool tf)
    {
        // The icon and spinner fields may be left unassigned; a null field just skips the call.
        if (m_currencyIcon != null)
        {
            m_currencyIcon.Hide( ! tf);
        }
    }

	public void
	DisplayLoading(bool tf)
	{
        if (m_loadingCircle != null)
        {
            m_loadingCircle.Hide( ! tf);
            if (tf)
            {
                // Restarts animation 0 each time the spinner is shown.
                m_loadingCircle.DoAnim(0);
            }
        }
	}
	
    public bool
    buttonEnabled {
        get { return controlIsEnabled; }
        set {
            controlIsEnabled = value;
            SetTextEnabled(value, spriteText);
            // Disabled gives a white tint at alpha 0.5, that is (1, 1, 1, 0.5); enabled restores
            // opaque white.
            this.SetColor(value ? Color.white : new Color(1, 1, 1, 0.5f));
        }
    }

    private void
    SetTextEnabled(bool enabled, params SpriteText[] ts)
    {
        float alpha = enabled ? 1 : 0.5f;
        foreach (SpriteText label in ts)
        {
            // Null entries are skipped, so an unassigned spriteText passes through without effect.
            if (label != null)
            {
                Color c = label.color;
                c.a = alpha;
                label.SetColor(c);
            }
        }
    }
}
