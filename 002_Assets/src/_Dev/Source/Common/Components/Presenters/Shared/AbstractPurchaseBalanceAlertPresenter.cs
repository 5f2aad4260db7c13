/// <summary>
/// Base for the balance-shortfall alert that adds two buttons. One closes the alert and shows
/// Tapjoy offers; the other closes it and reloads and opens the daily bonus popup. Subclasses
/// supply the text.
/// </summary>
public abstract class AbstractPurchaseBalanceAlertPresenter : GenericModalAlertPopupPresenter<SongPackModel,PurchaseBalanceAlertView>
{
	public DailyBonusPopupPresenter m_dailyBonusPresenter;

	protected override void BindAdditionalButtons()
	{
		m_view.EarnFreeGoldNotesButton.SetValueChangedDelegate(OnEarnFreeClicked);
		m_view.CheckDailyRewardsButton.SetValueChangedDelegate(OnCheckDailyRewardsClicked);
	}

	private void OnEarnFreeClicked(IUIObject o)
	{
		Close();
		ServiceLocator.Get.GetService<TapjoyFacade>().ShowOffers();
	}

	private void OnCheckDailyRewardsClicked(IUIObject o)
	{
		Close();
		m_dailyBonusPresenter.ReloadAndOpen();
	}
}
