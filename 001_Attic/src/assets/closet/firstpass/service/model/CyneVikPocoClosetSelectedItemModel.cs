/*
 * Holds the closet's selected outfit slot (item type), resolves which closet item the avatar wears
 * in that slot, and runs purchases of that item. PurchaseItem gets a request from the purchase
 * service and runs DoPurchaseItem as a coroutine on the supplied MonoBehaviour. When the request
 * finishes, a success marks the item owned and sets the currency balance from the response.
 * PurchaseStatusUpdate is then raised, and on success ItemUpdated follows. m_activeItemPurchase
 * allows one purchase at a time.
 */
using System;
using System.Collections;
using UnityEngine;

public class CyneVikPocoClosetSelectedItemModel : CyneVikClosetSelectedItemModel
{
    /// <summary>
    /// Non-null only while a purchase coroutine runs; PurchaseItem sets it and DoPurchaseItem
    /// clears it at its end.
    /// </summary>
    private CyneVikClosetPurchaseItemRequest m_activeItemPurchase;
    private CyneVikClosetPurchaseService m_purchaseService;
    private CyneVikClosetModel m_closetModel;
    private CyneVikModel m_avatarModel;
    private MonoBehaviour m_coroutineMgr;
    private CyneVikItemDAO m_itemDAO;
    private CyneVikItemType m_itemType;

    public CyneVikPocoClosetSelectedItemModel(
        CyneVikClosetModel closetModel,
        CyneVikModel avatarModel,
        CyneVikItemDAO itemDAO,
        CyneVikClosetPurchaseService purchaseService,
        MonoBehaviour coroutineMgr)
    {
        m_closetModel = closetModel;
        m_avatarModel = avatarModel;
        m_itemDAO = itemDAO;
        m_purchaseService = purchaseService;
        m_coroutineMgr = coroutineMgr;
    }

    public event EventHandler ItemUpdated;
    public event CyneVikClosetItemPurchaseEventHandler PurchaseStatusUpdate;

    public CyneVikClosetModel ClosetModel
    {
        get {
            return m_closetModel;
        }
    }

    public int MyCurrencyQty(TTCurrencyId cid)
    {
        return m_closetModel.GetCurrencyModel(cid).Qty;
    }

    public CyneVikItemType ItemType
    {
        get {
            if (m_itemType == null)
            {
                // Defaults to the closet's first item type, so ItemTypes needs at least one entry.
                m_itemType = m_closetModel.ItemTypes[0];
            }
            return m_itemType;
        }

        set {
            m_itemType = value;
            // Raising ItemUpdated lets listeners redraw for the new slot.
            DispatchItemUpdated();
        }
    }

    public CyneVikModel AvatarModel
    {
        get
        {
            // Read from the closet model, while SelectedItem, RemoveItem and WearItem use the
            // avatar model passed to the constructor.
            return m_closetModel.AvatarModel;
        }
    }

    public CyneVikClosetItemModel SelectedItem
    {
        get
        {
            CyneVikItem avatarItem = m_avatarModel.GetOutfitItem(ItemType);
            if (avatarItem == null)
            {
                // Null when the avatar wears nothing in the current slot.
                return null;
            }

            return m_closetModel.GetItem(avatarItem.ItemId);
        }
    }

    public TTLoader<Texture2D> CreateThumbnailLoader()
    {
        // Needs a selected item; a null SelectedItem would throw here.
        return m_itemDAO.CreateThumbnailLoader(SelectedItem.ItemId);
    }

    public void RemoveItem()
    {
        m_avatarModel.RemoveOutfitItem(ItemType);
        DispatchItemUpdated();
    }

    public void PurchaseItem()
    {
        lock (this)
        {
            // A call made while a purchase is still running is ignored.
            if (m_activeItemPurchase == null)
            {
                // Uses the item selected at the moment of the call.
                m_activeItemPurchase = m_purchaseService.PurchaseItem(SelectedItem);
                m_coroutineMgr.StartCoroutine(DoPurchaseItem());
            }
        }
    }

    private IEnumerator DoPurchaseItem()
    {
        CyneVikClosetPurchaseItemRequest req = m_activeItemPurchase;
        // Waits until the request has finished executing before reading its result.
        yield return m_coroutineMgr.StartCoroutine(req.Execute(m_coroutineMgr));

        bool purchaseSucceeded = false;
        if (!req.IsError && req.Response.Purchased)
        {
            purchaseSucceeded = true;
            req.Item.IsOwned = true;
            // Overwrites the balance with the response's value. For the local service this is the
            // price subtracted from the pre-purchase balance, clamped at zero.
            m_closetModel.GetCurrencyModel(req.Item.Price.CurrencyId).UpdateQty(req.Response.NewBalance, true);
        }
        else
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::DoPurchaseItem error purchasing item "
                + req.Item + ": " + req.Error);
        }

        // Raised for failures too, with succeeded set to false.
        if (PurchaseStatusUpdate != null)
        {
            PurchaseStatusUpdate(this, new CyneVikClosetItemPurchaseEventArgs(req.Item, purchaseSucceeded));
        }

        if (purchaseSucceeded)
        {
            DispatchItemUpdated();
        }
        // Cleared last, so a new purchase can start only after listeners have been notified.
        m_activeItemPurchase = null;
    }

    public void WearItem(int itemId)
    {
        m_avatarModel.WearItem(itemId);
    }

    private void DispatchItemUpdated()
    {
        if (ItemUpdated != null)
        {
            ItemUpdated(this, EventArgs.Empty);
        }
    }

}
