/*
 * Explains gold notes and offers two routes: an offers screen for earning free gold notes, and the
 * daily bonus results. Each button closes this popup before handing off.
 */
using UnityEngine;

public class WhatAreGoldNotesPopupPresenter : GenericModalAlertPopupPresenter<
    DefaultModel,
    WhatAreGoldNotesPopupView>
{
	/// <summary>
	/// Dereferenced without a check when daily awards is clicked, so it has to be assigned in the
	/// scene.
	/// </summary>
	public DailyBonusPopupPresenter m_dailyBonusPresenter = null;


    private static string LS_TITLE = "LLCBGoldNotesCounterAlertTitle";
    private static string LS_MSG = "LLCBGoldNotesCounterAlertMessage";
    private static string LS_BTN_EARN_FREE = "LLCBFreeButtonLabel";
    private static string LS_BTN_CHECK_REWARDS = "LLCBCheckDailyAwardsLabel";
    
    #region MBPresenter
    public override void Bind()
    {
        base.Bind();
        // Added on top of the base bindings from base.Bind.
        this.m_view.EarnFreeGoldNotesButton.SetValueChangedDelegate(OnEarnFreeClicked);
        this.m_view.CheckDailyAwardsButton.SetValueChangedDelegate(OnCheckDailyAwardsClicked);
    }
    #endregion
    
	#region Override whats markup for each of the color and trans alerts
    
	protected override void SetupAlert()
	{
		this.m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		this.m_view.MessageLabel.Text = LStr.Get(LS_MSG);
        this.m_view.CheckDailyAwardsButton.Text = LStr.Get(LS_BTN_CHECK_REWARDS);
        this.m_view.EarnFreeGoldNotesButton.Text = LStr.Get(LS_BTN_EARN_FREE);
	}
	#endregion
	
    #region Button Handling
    
    /// <summary>
    /// Closes first, then asks the offers facade from the service locator to show its offers.
    /// </summary>
    private void OnEarnFreeClicked(IUIObject o)
    {
        Close();
        ServiceLocator.Get.GetService<TapjoyFacade>().ShowOffers();
    }

    /// <summary>
    /// Uses ReloadAndOpen rather than OpenIfFirstOfDay, so the daily bonus opens after a successful
    /// load even when DayEarned is 0 or the popup was already shown.
    /// </summary>
    private void OnCheckDailyAwardsClicked(IUIObject o)
    {
        Close();
        m_dailyBonusPresenter.ReloadAndOpen();
    }
    #endregion
}
