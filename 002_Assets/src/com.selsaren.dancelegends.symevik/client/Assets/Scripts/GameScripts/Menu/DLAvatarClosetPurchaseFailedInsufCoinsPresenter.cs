/// <summary>
/// Extends the insufficient-coins purchase alert with two extra buttons whose labels come from
/// localized string keys set during alert setup. Bind attaches their handlers after the base
/// binding, and each handler closes the alert first, then either opens the offers service for
/// earning free gold notes or sends the app to the gold note store. It relies on the view being the
/// matching view type, since DLView casts it with 'as'.
/// </summary>
public class DLAvatarClosetPurchaseFailedInsufCoinsPresenter : CyneVikClosetPurchaseFailedInsufCoinsPresenter
{
    private static string LS_TITLE = "LLCBGoldNotesCounterAlertTitle";
    private static string LS_MSG = "LLCBGoldNotesCounterAlertMessage";
    private static string LS_BTN_EARN_FREE = "LLCBFreeButtonLabel";
    private static string LS_BTN_BUY_MORE = "LLCBBuyButtonLabel";


    private DLAvatarClosetPurchaseFailedInsufCoinsView DLView
    {
        get
        {
            return View as DLAvatarClosetPurchaseFailedInsufCoinsView;
        }
    }

    public override void Bind()
    {
        base.Bind();
        DLView.EarnFreeGoldNotesButton.SetValueChangedDelegate(OnEarnFreeClicked);
        DLView.BuyMoreGoldNotesButton.SetValueChangedDelegate(OnBuyMoreClicked);
    }

    protected override void SetupAlert()
    {
        base.SetupAlert();
        DLView.BuyMoreGoldNotesButton.Text = LStr.Get(LS_BTN_BUY_MORE);
        DLView.EarnFreeGoldNotesButton.Text = LStr.Get(LS_BTN_EARN_FREE);
    }

    private void OnEarnFreeClicked(IUIObject o)
    {
        Close();
        ServiceLocator.Get.GetService<TapjoyFacade>().ShowOffers();
    }

    private void OnBuyMoreClicked(IUIObject o)
    {
        Close();
        ServiceLocator.Get.GetService<AppController>().GoToPlace(GoldNoteStoreScreen.PLACE);
    }
}
