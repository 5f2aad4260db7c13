/// <summary>
/// Modal alert view extended with the earn-free and daily-rewards buttons, which
/// AbstractPurchaseBalanceAlertPresenter wires to their actions.
/// </summary>
public class PurchaseBalanceAlertView : MBModalAlertPopupView
{
	public UIButton m_earnFreeGoldNotesButton;

	public UIButton m_checkDailyRewardsButton;

	public UIButton EarnFreeGoldNotesButton
	{
		get
		{
			return m_earnFreeGoldNotesButton;
		}
	}

	public UIButton CheckDailyRewardsButton
	{
		get
		{
			return m_checkDailyRewardsButton;
		}
	}
}
