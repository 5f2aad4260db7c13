/*
 * Presents one closet item cell, showing its background while bound and hiding it and clearing the
 * model on unbind.
 */
using UnityEngine;

public class DLAvatarClosetItemCellPresenter : CyneVikSimpleClosetItemPresenter
{
    private bool m_cellHasItem;

    public void InitWith(CyneVikClosetItemModel model, CellViewBkg cellBkg)
    {
        GoWith(model);
    }

    #region Presenter lifecycle
    public override void Go()
    {
        base.Go();
        (View as DLAvatarClosetItemCellView).Bkg.Hide(false);
    }
    
    public override void Unbind()
    {
        base.Unbind();
        (View as DLAvatarClosetItemCellView).Bkg.Hide(true);
        
        // Dropping the model leaves the cell empty until the next InitWith.
        Model = null;
    }
    #endregion
}
