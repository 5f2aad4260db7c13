/*
 * View for the pack-details screen. It exposes the background, the labels, the buy button and the
 * two song cells through placements. The cell getters have side effects: each access resets the
 * cell and applies its top or bottom display.
 */
using UnityEngine;

public class PackDetailsView : SongMgmtScreenViewBase
{
    public UIScrollList m_songList;
    public PackDetailsCellPlacement m_topCell;
    public PackDetailsCellPlacement m_bottomCell;
    public PackDetailsBuyButtonPlacement m_buyButton;
    public LLLabelPlacement m_packNameLabel;
    public LLLabelPlacement m_youOwnThisPackLabel;
    
    public LLSpritePlacement m_bkgPlacement;

    public PackedSprite Bkg
    {
        get { return m_bkgPlacement.ManagedObject; }
    }

    public SpriteText YouOwnThisPackLabel
    {
        get { return m_youOwnThisPackLabel.ManagedObject; }
    }

    public SpriteText PackNameLabel
    {
        get { return m_packNameLabel.ManagedObject; }
    }

    public PackDetailsBuyButton BuyButton
    {
        get { return m_buyButton.ManagedObject; }
    }

    public SpriteText BuyButtonGoldNotesQtyLabel
    {
        // Reads through BuyButton, so it needs the buy button placement to be assigned.
        get { return BuyButton.GoldNoteQtyLabel; }
    }

    /// <summary>
    /// Each read resets the cell (a one-time button lookup) and calls DisplayAsTop before returning
    /// it.
    /// </summary>
    public PackDetailsCellView TopCell
    {
        get
        {
            var cell = m_topCell.ManagedObject;
            cell.Reset();
            cell.DisplayAsTop();
            return cell;
        }
    }
    
    public PackDetailsCellView BottomCell
    {
        get
        {
            var cell = m_bottomCell.ManagedObject;
            cell.Reset();
            cell.DisplayAsBottom();
            return cell;
        }
    }

    /// <summary>
    /// Goes through the TopCell and BottomCell getters, so each display method runs twice per call.
    /// </summary>
    public void UpdateDisplay()
    {
        TopCell.DisplayAsTop();
        BottomCell.DisplayAsBottom();
    }
}
