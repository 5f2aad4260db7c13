/// <summary>
/// Error popup that shows the verification error's message, or Purchase Failed when that message is
/// null.
/// </summary>
public class PurchaseErrorPopupPresenter : AbstractPurchaseErrorPopupPresenter
{
	protected override void SetupAlert()
	{
		m_view.HeaderLabel.Text = "Error";
		string text = Model.Message;
		if (text == null)
		{
			text = "Purchase Failed";
		}
		m_view.MessageLabel.Text = text;
	}
}
