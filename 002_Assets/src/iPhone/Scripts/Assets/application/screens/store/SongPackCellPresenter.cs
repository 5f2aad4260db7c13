/*
 * Presents one song pack in a store list cell. Bind subscribes to the pack's ownership-update
 * notifications and wires the cell and buy buttons, Go fills in the name, song count and
 * thumbnail, and Unbind undoes the wiring and deletes the view. Tapping the cell stores the pack
 * as the store's selection and moves to the pack details place. Tapping buy on an unowned pack
 * dispatches a purchase-confirmation request on the notification bus. Each ownership change
 * re-runs the visibility toggle.
 */
using UnityEngine;

public class SongPackCellPresenter : MBGenericViewComponentPresenter<SongPackModel, SongPackCellView>
{
    public SongThumbnailPresenter m_songThumbnailPresenter = null;

    override public void Bind()
    {
        Model.NotificationManager.RegisterListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, new NotificationTypeListener(OnPackOwnershipUpdate));

        m_view.Button.SetValueChangedDelegate(OnClick);
        m_view.BuyButton.SetValueChangedDelegate(OnBuyButtonClicked);
    }
	
    override public void Go()
    {
        SongPackModel model = Model;
		m_view.PackNameLabel.Text = model.PackName;
		m_view.SongQtyLabel.Text = model.SongQty.ToString() + " Songs -";
        // The first song only supplies the thumbnail; with zero songs or a null first entry the
        // thumbnail presenter is not started.
        if (model.SongQty > 0 && model.Songs[0] != null)
        {
            m_songThumbnailPresenter.GoWith(model.Songs[0]);
        }

		m_view.BuyButton.name += "[" + Model.PackName + "]";

        DisplayOwnership();
    }

    override public void Unbind()
    {
        Model.NotificationManager.RemoveListener<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, new NotificationTypeListener(OnPackOwnershipUpdate));
        
        m_songThumbnailPresenter.Unbind();
        
        m_view.Button.SetValueChangedDelegate(null);
        m_view.BuyButton.SetValueChangedDelegate(null);

        m_view.Delete();
    }

    private void OnPackOwnershipUpdate( Notification n )
    {
        DisplayOwnership();
    }

    private void DisplayOwnership()
    {
        bool isOwned = Model.IsOwned;
        // Hide(true) when owned, so the buy button and gold notes label show only for unowned
        // packs.
        m_view.BuyButton.Hide( isOwned );
        m_view.GoldNotesQtyLabel.Hide( isOwned );
    }

    private void OnClick( IUIObject obj )
    {
        ServiceLocator.Get.GetService<StoreModel>().SelectedSongPack = Model;
        ServiceLocator.Get.GetService<AppController>().GoToPlace(PackDetailsScreen.PLACE);
    }

    private void OnBuyButtonClicked( IUIObject o )
    {
        if (!Model.IsOwned)
        {
            NotificationBus.Get.Dispatch(PurchaseNotifications.PURCHASE_CONFIRMATION_REQUEST, Model);
        }
    }
}
