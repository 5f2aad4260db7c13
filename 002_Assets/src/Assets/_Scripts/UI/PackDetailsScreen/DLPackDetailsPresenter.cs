/*
 * Drives the pack details screen for the song pack selected in the store model. ScreenBind
 * subscribes to the pack's ownership updates and wires the buy button. ScreenGoLoaded fills the
 * song list, pack name and price, shows the owned or buy state, and starts the purchase dialog
 * sequence, player info and in-app purchase presenters. Clicking buy only dispatches a purchase
 * confirmation request, and an ownership update then refreshes the owned state. ScreenUnbind
 * undoes the subscription and the child presenters and stops any song sample that is playing.
 */
using UnityEngine;

public class DLPackDetailsPresenter : SongMgmtScreenPresenter<SongPackModel, DLPackDetailsView> 
{
    public PurchaseSongPackDialogSequencePresenter m_purchaseSongPackDialogSequencePresenter;
    public DLPlayerInfoPresenter m_playerInfoPresenter;
    private static string LS_YOU_OWN_THIS_PACK = "PSLAlreadyOwnLabel";
    public SongPackIAPPresenter m_songPackIAPPresenter;
    
    public override Place Place 
    { 
        get { return PackDetailsScreen.PLACE; }
    }
    
    /// <summary>
    /// Read from the store on every access, so the screen always uses the pack currently selected
    /// there.
    /// </summary>
    public override SongPackModel Model
    {
        get { return ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack; }
    }
    
    protected override int ScreenPanelIndex
    {
        get { return ScreenMenuManager.PANEL_PACK_DETAILS; }
    }
                
    protected override bool DisplaysLogo 
    { 
        get { return false; }
    }

    protected override void ScreenGoSetup()
    {

    }

    protected override void ScreenGoLoaded()
    {
        m_view.purchaseBkg.Hide(false);
        
        SongPackModel model = this.Model;
        
        DLPackDetailsListPresenter cellListPresenter = m_view.ListView.Presenter as DLPackDetailsListPresenter;
        cellListPresenter.GoWith(this.Model);
        
        m_view.PackNameLabel.Text = model.PackName;
        
        // Zero gold notes makes the pack free: the first "%@" in the format gets the localized
        // free text, the button moves to the free position and its currency icon is hidden.
        // Otherwise the amount is inserted; for example, 25 replaces "%@" with "25".
        int goldNotesQty = model.GoldNotesQty;
        string fmt = LStr.Get("SPDBuyWithCoinsFormat");
        if (goldNotesQty == 0)
        {
            m_view.BuyWithCoinsButton.Text = TWUtils.ReplaceFirst(fmt, "%@", "" + LStr.Get("SPDBuyFree"));
            // move button position to left if it's free
            m_view.BuyWithCoinsButton.transform.position = this.View.freeButtonPosition.position;
            m_view.BuyWithCoinsButton.DisplayCurrencyIcon(false);
        }
        else
        {
            m_view.BuyWithCoinsButton.Text = TWUtils.ReplaceFirst(fmt, "%@", "" + goldNotesQty);
            m_view.BuyWithCoinsButton.DisplayCurrencyIcon(true);
        }

        DisplayOwnership();
        
        // The purchase dialog sequence is reset, bound and started on each load; ScreenUnbind
        // unbinds it.
        m_purchaseSongPackDialogSequencePresenter.Reset();
        m_purchaseSongPackDialogSequencePresenter.Bind();
        m_purchaseSongPackDialogSequencePresenter.Go();
        
        m_playerInfoPresenter.GoWith(NoModel.INSTANCE);

        m_songPackIAPPresenter.GoWith(new SongPackIAPModel(model, this));
    }

    protected override void ScreenBind()
    {
        Reset();
        SongPackModel model = this.Model;
        // Listens on the selected pack's own notification manager, so ownership changes to that
        // pack refresh the buttons while the screen is bound.
        model.NotificationManager.RegisterListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, new NotificationTypeListener(OnPackOwnershipUpdate));
        m_view.BuyWithCoinsButton.SetValueChangedDelegate(OnBuyWithCoinsClicked);
    }

    protected override void ScreenUnbind()
    {
        m_view.BuyWithCoinsButton.SetValueChangedDelegate(null);
        // The listener is removed from the pack selected now, so the store's selection must still
        // be the pack that was bound in ScreenBind.
        this.Model.NotificationManager.RemoveListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, new NotificationTypeListener(OnPackOwnershipUpdate));
        m_view.ListView.Presenter.Unbind();
        m_purchaseSongPackDialogSequencePresenter.Unbind();
        m_playerInfoPresenter.Unbind();
        m_songPackIAPPresenter.Unbind();
        // Stops any song sample still playing, so it does not continue past this screen.
        ServiceLocator.Get.GetService<SongSamplePlayerModel>().StopSongSample();
    }

    private void OnBuyWithCoinsClicked(IUIObject o)
    {
        Debug.Log("[" + Time.time + "] "+GetType()+"::OnBuyWithCoinsClicked");
        
        // Only requests confirmation, with the pack as payload; the purchase itself is left to
        // whatever listens for PURCHASE_CONFIRMATION_REQUEST.
        NotificationBus.Get.Dispatch<PurchaseNotifications>(PurchaseNotifications.PURCHASE_CONFIRMATION_REQUEST, this.Model);
    }
	
    private void OnPackOwnershipUpdate(Notification n)
    {
        DisplayOwnership();
    }
    
    private void DisplayOwnership()
    {
        // Exactly one of the buy button and the owned label is active; the label's text is set
        // only when it is shown.
        bool isOwned = this.Model.IsOwned;

        m_view.BuyWithCoinsButton.gameObject.SetActiveRecursively(!isOwned);
        m_view.YouOwnThisPackLabel.gameObject.SetActiveRecursively(isOwned);
        if (isOwned)
        {
            m_view.YouOwnThisPackLabel.Text = LStr.Get(LS_YOU_OWN_THIS_PACK);
        }
    }
}
