/*
 * Modal alert popup view with one extra public button field, exposed read-only through
 * EarnFreeButton.
 */
using UnityEngine;

public class DLWhatAreSilverStarsPopupView : MBModalAlertPopupView
{
    public UIButton m_earnFreeButton;
    public UIButton EarnFreeButton {
        get { return m_earnFreeButton; }
    }
}
