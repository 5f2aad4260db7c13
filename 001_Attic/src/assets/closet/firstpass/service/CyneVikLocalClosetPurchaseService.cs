/*
 * Keeps owned closet item ids in PlayerPrefs under one key as a comma-separated string and charges
 * prices against the closet model's currency. PurchaseItem only builds a request; executing that
 * request calls back into CurQty and DoPurchaseItem. SetClosetModel must run first, because both
 * of those methods read m_closetModel. GetOwnedItemIds parses the stored string once and caches
 * the result.
 */
using System.Collections.Generic;
using QuameVio.Service;
using UnityEngine;

public class CyneVikLocalClosetPurchaseService : CyneVikClosetPurchaseService
{
    private CyneVikClosetModel m_closetModel;
    /// <summary>
    /// Lazily filled by GetOwnedItemIds and reused on every later call.
    /// </summary>
    private int[] m_ownedItemIds;

    public CyneVikLocalClosetPurchaseService() { }

    public CyneVikLocalClosetPurchaseService SetClosetModel(CyneVikClosetModel closetModel)
    {
        m_closetModel = closetModel;
        return this;
    }

    public CyneVikClosetPurchaseItemRequest PurchaseItem(CyneVikClosetItemModel item)
    {
		// The request is returned unexecuted; the caller runs it.
		CyneVikClosetPurchaseItemRequest req =
			new CyneVikLocalClosetPurchaseItemRequest(item, this, new FakeServiceRequestContent(string.Empty, string.Empty));

		return req;
    }

    private string[] GetOwnedItemsStr()
    {
        string itemIdsStr = PlayerPrefs.GetString("CyneVikLocalClosetPurchaseService.itemIds");
        if (itemIdsStr != null)
        {
            // A stored ",12,7" splits into "", "12" and "7"; the empty leading entry comes from
            // how DoPurchaseItem appends.
            return itemIdsStr.Split(',');
        }

        return new string[0];
    }
	
	public int CurQty(TTCurrencyId cid)
	{
		return m_closetModel.GetCurrencyModel(cid).Qty;
	}
	
    public void DoPurchaseItem(CyneVikClosetItemModel item)
    {
        // Buying an id that is already stored changes nothing, so a repeat purchase is not charged
        // twice.
        if (!TTCollectionUtils.Contains(item.ItemId.ToString(), GetOwnedItemsStr()))
        {
            string itemIdsStr = PlayerPrefs.GetString("CyneVikLocalClosetPurchaseService.itemIds");
            // Always prepends a comma, so an empty store becomes ",12" after buying item 12.
            itemIdsStr += ("," + item.ItemId);
            PlayerPrefs.SetString("CyneVikLocalClosetPurchaseService.itemIds", itemIdsStr);

            // AddQty with the negated price, so a price of 30 lowers the balance by 30.
            m_closetModel.GetCurrencyModel(item.Price.CurrencyId).AddQty(0 - item.Price.Qty);
        }
    }

    public int[] GetOwnedItemIds()
    {
        if (m_ownedItemIds == null)
        {
            List<int> ownedItemIds = new List<int>();
            string itemIdsStr = PlayerPrefs.GetString("CyneVikLocalClosetPurchaseService.itemIds");
            if (itemIdsStr != null)
            {
                string[] itemIds = GetOwnedItemsStr();
                foreach (string itemId in itemIds)
                {
                    int itemIdNum = 0;
                    // Entries that fail to parse, such as the empty one before the first comma,
                    // are skipped.
                    if (int.TryParse(itemId, out itemIdNum))
                    {
                        ownedItemIds.Add(itemIdNum);
                    }
                }
            }

            m_ownedItemIds = ownedItemIds.ToArray();
        }

        return m_ownedItemIds;
    }
}
