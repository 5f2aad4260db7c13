/*
 * Presenter for the selected song pack's details screen. ScreenBind registers for ownership
 * updates on the pack, binds the buy button and prepares the two song cells. ScreenGoLoaded runs
 * those cells, fills the labels, shows the ownership state and starts the purchase dialog
 * sequence. ScreenUnbind undoes the binding and drops the cell list. Every Model read goes back to
 * StoreModel.SelectedSongPack, so the selection must not change between bind and unbind.
 */
using System.Collections.Generic;
using UnityEngine;

public class PackDetailsPresenter : SongMgmtScreenPresenter<SongPackModel, PackDetailsView>
{
    private static string LS_YOU_OWN_THIS_PACK = "PSLAlreadyOwnLabel";
    
    public PurchaseSongPackDialogSequencePresenter m_purchaseSongPackDialogSequencePresenter;
    
	/// <summary>
	/// Filled by ScreenBind and cleared by ScreenUnbind; ScreenGoLoaded iterates it without a null
	/// check.
	/// </summary>
	private List<PackDetailsCellPresenter> m_cellPresenters;
	
    public override Place Place
    {
        get
        {
            return PackDetailsScreen.PLACE;
        }
    }

    public override SongPackModel Model
    {
        get
        {
            // Not cached: each access reads the store's current selection.
            return ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack;
        }
    }

    protected override int ScreenPanelIndex
    {
        get
        {
            return ScreenMenuManager.PANEL_PACK_DETAILS;
        }
    }

    protected override bool DisplaysLogo
    {
        get
        {
            return false;
        }
    }

    protected override void ScreenGoSetup()
    {
        m_view.Bkg.Hide(false);
    }

    /// <summary>
    /// Relies on ScreenBind having filled m_cellPresenters.
    /// </summary>
    protected override void ScreenGoLoaded()
    {
        SongPackModel pack = Model;

        foreach (PackDetailsCellPresenter cell in m_cellPresenters)
        {
            cell.Go();
        }

        MyGoldNotesModel gnModel = ServiceLocator.Get.GetService<MyGoldNotesModel>();
        // Turns on both gold-notes navigation options while this screen is loaded.
        gnModel.NavEnabledEarnFree = true;
        gnModel.NavEnabledBuy = true;
        
        m_view.PackNameLabel.Text = pack.PackName;
        
        m_view.BuyButtonGoldNotesQtyLabel.Text = pack.GoldNotesQty.ToString();

        DisplayOwnership();
        
        // Each load resets, binds and starts the purchase sequence in that order.
        m_purchaseSongPackDialogSequencePresenter.Reset();
        m_purchaseSongPackDialogSequencePresenter.Bind();
        m_purchaseSongPackDialogSequencePresenter.Go();
    }
    
    protected override void ScreenBind()
    {
        // Resets this presenter before binding.
        Reset();

        SongPackModel pack = Model;
        
        // The listener goes on the pack's own notification manager, so ownership changes update
        // the buy button while the screen is bound.
        pack.NotificationManager
            .RegisterListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, OnPackOwnershipUpdate);

        m_view.BuyButton.SetValueChangedDelegate(OnBuyButtonClicked);

        List<PackDetailsCellPresenter> newCellPresenters = new List<PackDetailsCellPresenter>();
        List<SongModel> songs = pack.Songs;

        // Cells are set up only for packs of exactly two songs, songs[0] in the top cell and
        // songs[1] in the bottom cell. Any other count leaves the list empty and no cell is run.
        if (songs.Count == 2)
        {
            PackDetailsCellPresenter cell = m_view.TopCell.Presenter as PackDetailsCellPresenter;
            cell.Model = songs[0];
            cell.Reset();
            cell.Bind();
            newCellPresenters.Add(cell);
            
            cell = m_view.BottomCell.Presenter as PackDetailsCellPresenter;
            cell.Model = songs[1];
            cell.Reset();
            cell.Bind();
            newCellPresenters.Add(cell);
        }

        // The list is swapped in only after it is built.
        m_cellPresenters = newCellPresenters;
    }
    
    protected override void ScreenUnbind()
    {
        m_view.BuyButton.SetValueChangedDelegate(null);

        // Removes the listener from whatever pack is selected now; it matches the registration
        // only if the selection is unchanged since ScreenBind.
        Model.NotificationManager
            .RemoveListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, OnPackOwnershipUpdate);
		
		// Null when unbinding without a prior bind, or after an earlier unbind cleared it.
		if(m_cellPresenters != null){
    		foreach (PackDetailsCellPresenter cell in m_cellPresenters)
    		{
    		    cell.Unbind();
    		}
		}

        m_purchaseSongPackDialogSequencePresenter.Unbind();
		m_cellPresenters = null;
    }

    private void OnBuyButtonClicked(IUIObject o)
    {
        // Passes the pack as the notification payload; the buy button does not start the purchase
        // directly.
        NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_CONFIRMATION_REQUEST, Model);
    }

    private void OnPackOwnershipUpdate(Notification n)
    {
        DisplayOwnership();
    }

    /// <summary>
    /// Shows either the buy button or the owned label, never both; the label text is set only when
    /// it is visible.
    /// </summary>
    private void DisplayOwnership()
    {
        bool isOwned = Model.IsOwned;
        
        m_view.BuyButton.gameObject.SetActiveRecursively(!isOwned);
        m_view.YouOwnThisPackLabel.gameObject.SetActiveRecursively(isOwned);

        if (isOwned)
        {
            m_view.YouOwnThisPackLabel.Text = LStr.Get(LS_YOU_OWN_THIS_PACK);
        }
    }
}
