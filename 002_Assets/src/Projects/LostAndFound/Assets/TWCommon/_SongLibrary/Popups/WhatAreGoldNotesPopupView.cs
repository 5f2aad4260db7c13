/// <summary>
/// Adds the earn-free and check-daily-awards buttons to the modal alert view, exposed read-only for
/// WhatAreGoldNotesPopupPresenter.
/// </summary>
public class WhatAreGoldNotesPopupView : MBModalAlertPopupView
{
	#region Inspector Properties
    
    public UIButton m_earnFreeGoldNotesButton = null;

    public UIButton m_checkDailyAwardsButton = null;

    #endregion
    
    #region Exposed Members

    public UIButton EarnFreeGoldNotesButton {
        get { return m_earnFreeGoldNotesButton; }
    }

    public UIButton CheckDailyAwardsButton {
        get { return m_checkDailyAwardsButton; }
    }

    #endregion
}
