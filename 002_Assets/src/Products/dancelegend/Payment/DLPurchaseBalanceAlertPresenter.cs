/// <summary>
/// Fills the alert shown when the player cannot afford a song pack. It sets the pack name and cost,
/// and the current balance read from MyGoldNotesModel. The message and the earn button label are
/// both built from m_currencyDisplayName. ViewAs gives access to the DL view's extra labels.
/// </summary>
public class DLPurchaseBalanceAlertPresenter : AbstractPurchaseBalanceAlertPresenter 
{
    public string m_currencyDisplayName = "Gold Notes";
    
    protected override void SetupAlert() 
    {
        DLPurchaseBalanceAlertView view = base.ViewAs<DLPurchaseBalanceAlertView>();
        view.CancelButton.Text = "Cancel";
        view.HeaderLabel.Text = LStr.Get("SMInAppPurchaseAlertTitle");
        view.PackNameLabel.Text = Model.PackName;
        view.PackCostLabel.Text = Model.GoldNotesQty.ToString();
        view.YourGNQtyLabel.Text = ServiceLocator.Get.GetService<MyGoldNotesModel>().Qty.ToString();
        view.MessageLabel.Text = "You don't have enough " + m_currencyDisplayName + " to get this song pack.\nWhat would you like to do?";
        view.CheckDailyRewardsButton.Text = LStr.Get("LLCBCheckDailyAwardsLabel");
        view.EarnFreeGoldNotesButton.Text = "Earn Free\n" + m_currencyDisplayName;
    }
}
