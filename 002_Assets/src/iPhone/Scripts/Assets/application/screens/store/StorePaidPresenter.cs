/*
 * Drives the store's paid subview, listing StoreModel's song packs through the shared subview
 * base. Binding resets, binds and starts the purchase dialog sequence presenter, in that order.
 * Unbinding unbinds it, so purchase dialogs respond only while the subview is bound.
 */
using System.Collections.Generic;
using Prime31;

public class StorePaidPresenter 
    : StoreSubviewPresenter<StoreModel, StorePaidView, SongPackModel, SongPackCellView, SongPackCellPresenter>
{
    public PurchaseSongPackDialogSequencePresenter m_purchaseSongPackDialogSequencePresenter = null;

    public static new string ID = "store_paid";
	public override string Id { get { return ID; } }
	
	override public StoreModel Model { get { return ServiceLocator.Get.GetService<StoreModel>(); } }

    // ************************************************
    // StoreSubviewPresenter overrides
    // ************************************************

    override protected void SubviewGo()
    {
    }

    override protected void SubviewGoWithModel()
    {
    }

    override protected void SubviewBind()
    {
        m_purchaseSongPackDialogSequencePresenter.Reset();
        m_purchaseSongPackDialogSequencePresenter.Bind();
        m_purchaseSongPackDialogSequencePresenter.Go();
    }

    override protected void SubviewUnbind()
    {
        m_purchaseSongPackDialogSequencePresenter.Unbind();
    }

	override protected List<SongPackModel> ItemModelList { get { return ServiceLocator.Get.GetService<StoreModel>().SongPacks; } }

    /// <summary>
    /// The sort handlers map popularity, release date and name to tab indexes 0, 1 and 2.
    /// </summary>
    private void OnSortByPopularity( IUIObject o )
    {
        SortByTabIx(0);
    }

    private void OnSortByReleaseDate( IUIObject o )
    {
        SortByTabIx(1);
    }

    private void OnSortByName( IUIObject o )
    {
        SortByTabIx(2);
    }

    private void SortByTabIx( int tabIx )
    {
    }

    private void HighlightActiveSortTab()
    {
    }
}
