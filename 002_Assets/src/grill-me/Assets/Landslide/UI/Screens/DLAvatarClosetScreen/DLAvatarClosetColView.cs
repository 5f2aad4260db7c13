/*
 * Holds one column of closet item cells inside a clipping list container, and Reset clears each
 * cell and wires it back into that container.
 */
using UnityEngine;

public class DLAvatarClosetColView : ActivatableView
{
    public DLAvatarClosetItemCellView[] m_itemCells;
    public ContainerClippingUIListButton m_listItemContainer;

    public ContainerClippingUIListButton ListItemContainer
    {
        get
        {
            return m_listItemContainer;
        }
    }

    public DLAvatarClosetItemCellView[] ItemCells
    {
        get
        {
            return m_itemCells;
        }
    }

    public override void Reset ()
    {
        base.Reset ();
        ListItemContainer.Reset();
        
        foreach (DLAvatarClosetItemCellView itemCell in m_itemCells)
        {
            itemCell.Thumbnail.Hide(true);
            itemCell.Bkg.Hide(true);
            
            // Removing the delegate before adding it leaves one input delegate per wear button
            // however often Reset runs. Each Reset also registers the cell's thumbnail and
            // background with the container again.
            itemCell.WearEZButton.RemoveInputDelegate(OnItemInput);
            itemCell.Contain(ListItemContainer);
            itemCell.WearEZButton.AddInputDelegate(OnItemInput);
        }
    }
    
    /// <summary>
    /// Passes pointer input from a wear button on to the list container.
    /// </summary>
    private void OnItemInput(ref POINTER_INFO p)
    {
        ListItemContainer.OnInput(ref p);
    }
}
