/// <summary>
/// Fills the balance alert's text, mixing localised strings with fixed English. The
/// m_currencyDisplayName field, which defaults to Gold Notes and can be changed per instance in the
/// inspector, is inserted into both the message and the earn-free button label.
/// </summary>
public class PurchaseBalanceAlertPresenter : AbstractPurchaseBalanceAlertPresenter
{
	public string m_currencyDisplayName = "Gold Notes";

	protected override void SetupAlert()
	{
		m_view.CancelButton.Text = "Cancel";
		m_view.HeaderLabel.Text = LStr.Get("SMInAppPurchaseAlertTitle");
		m_view.MessageLabel.Text = "You don't have enough " + m_currencyDisplayName + " to get this song pack.\n" + "What would you like to do?";
		m_view.CheckDailyRewardsButton.Text = LStr.Get("LLCBCheckDailyAwardsLabel");
		m_view.EarnFreeGoldNotesButton.Text = "Earn Free\n" + m_currencyDisplayName;
	}
}
