/*
 * Carries a closet item and whether its purchase succeeded. The selected-item model raises it
 * through PurchaseStatusUpdate after every purchase attempt, and both values are fixed at
 * construction.
 */
using System;

public class CyneVikClosetItemPurchaseEventArgs : EventArgs
{
    private CyneVikClosetItemModel m_item = null;
    private bool m_succeeded = false;

    public CyneVikClosetItemPurchaseEventArgs(CyneVikClosetItemModel item, bool succeeded)
    {
        m_item = item;
        m_succeeded = succeeded;
    }

    public CyneVikClosetItemModel Item
    {
        get { return m_item; }
    }

    public bool Succeeded
    {
        get { return m_succeeded; }
    }
}
