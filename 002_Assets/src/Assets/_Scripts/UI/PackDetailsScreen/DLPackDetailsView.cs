/*
 * Holds the pack details screen's song list view, buy button, pack name and owned labels, purchase
 * background sprite, and the transform that a free pack's button moves to. Its properties expose
 * the managed objects to DLPackDetailsPresenter. Release deletes the placements before calling the
 * base release.
 */
using UnityEngine;

public class DLPackDetailsView : SongMgmtScreenViewBase 
{
    public DLPackDetailsListView m_listView;
    public PackDetailsBuyButtonPlacement m_buyWithCoinsButton;
    public LLLabelPlacement m_packNameLabel;
    public LLLabelPlacement m_youOwnThisPackLabel;
    public LLSpritePlacement m_purchaseBkg;
    /// <summary>
    /// Only its position is used, as the buy button's target when the pack costs zero gold notes.
    /// </summary>
    public Transform m_freeButtonPosition;
    
    public Transform freeButtonPosition { get { return m_freeButtonPosition; } }
    public PackedSprite purchaseBkg { get { return m_purchaseBkg.ManagedObject; } }
    public DLPackDetailsListView ListView { get { return m_listView; } }
    public SpriteText YouOwnThisPackLabel { get { return m_youOwnThisPackLabel.ManagedObject; } }
    public SpriteText PackNameLabel { get { return m_packNameLabel.ManagedObject; } }
    public PackDetailsBuyButton BuyWithCoinsButton { get { return m_buyWithCoinsButton.ManagedObject; } }
    
    public override void Release()
    {
        m_buyWithCoinsButton.Delete();
        m_youOwnThisPackLabel.Delete();
        m_packNameLabel.Delete();
        m_youOwnThisPackLabel.Delete();
        m_purchaseBkg.Delete();
        base.Release();
    }
}
