/*
 * Extends the modal alert popup view with labels for the pack name, pack cost and player balance,
 * exposed as read-only properties for a purchase confirmation alert.
 */
using UnityEngine;

public class DLPurchaseConfirmationAlertView : MBModalAlertPopupView 
{
    public SpriteText m_packNameLabel;
    public SpriteText m_packCostLabel;
    public SpriteText m_yourGNLabel;
    public SpriteText m_yourGNQtyLabel;
    
    public SpriteText PackNameLabel { get { return m_packNameLabel; } }
    public SpriteText PackCostLabel { get { return m_packCostLabel; } }
    public SpriteText YourGNLabel { get { return m_yourGNLabel; } }
    public SpriteText YourGNQtyLabel { get { return m_yourGNQtyLabel; } }
}
