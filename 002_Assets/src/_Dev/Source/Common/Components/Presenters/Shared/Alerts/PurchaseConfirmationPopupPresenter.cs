/// <summary>
/// Builds the confirmation text from a localised template: the first %@ becomes the pack name and
/// the second becomes the gold note price, so a 30-note pack fills the second slot with 30.
/// </summary>
public class PurchaseConfirmationPopupPresenter : AbstractPurchaseConfirmationPopupPresenter
{
	private static string LS_TITLE = "SMConfrimBuyingPackTitle";

	private static string LS_MSG = "SMConfrimBuyingPackMessgae";

	protected override void SetupAlert()
	{
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		string message = LStr.Get(LS_MSG);
		message = TWUtils.ReplaceFirst(message, "%@", Model.PackName);
		message = TWUtils.ReplaceFirst(message, "%@", Model.GoldNotesQty.ToString());
		m_view.MessageLabel.Text = message;
	}
}
