/*
 * Holds one closet item's data and forwards its actions. Thumbnails come from the item DAO, and
 * wearing goes through the closet model. The currency index is looked up on the closet model from
 * the price's currency. Ownership and price are settable, and the body-type check tests membership
 * in the stored array.
 */
using System;
using UnityEngine;

/**
 * Simple, obvious implementation of CyneVikClosetItemModel. Assumes that you already have:
 * - itemId
 * - itemType
 * - displayName
 * - price
 * - a reference to the "owning" closet model.
 * 
 * Eg you can build wardrobes without thumbnail previews.
 */ 
public class CyneVikSimpleClosetItemModel : CyneVikClosetItemModel
{ 
	private int m_itemId;
	private CyneVikItemType m_itemType;
	private string m_displayName;
	private CyneVikClosetModel m_closetModel;
	private CyneVikItemDAO m_itemDAO;
	private CyneVikBodyType[] m_worksWithBodyTypes;
	
	
	/// <summary>
	/// Single-body-type form; it wraps the one type in an array and hands off to the array
	/// constructor.
	/// </summary>
	public CyneVikSimpleClosetItemModel(int itemId, CyneVikItemType itemType, string displayName, TTCurrencyQty price, CyneVikClosetModel closetModel, CyneVikItemDAO itemDAO, CyneVikBodyType worksWithBodyType) : this(itemId, itemType, displayName, price, closetModel, itemDAO, new CyneVikBodyType[] { worksWithBodyType })
	{
	}
	
	public CyneVikSimpleClosetItemModel(int itemId, CyneVikItemType itemType, string displayName, TTCurrencyQty price, CyneVikClosetModel closetModel, CyneVikItemDAO itemDAO, CyneVikBodyType[] worksWithBodyTypes)
	{
		m_itemId = itemId;
		m_itemType = itemType;
		m_displayName = displayName;
		Price = price;
		m_closetModel = closetModel;
		m_itemDAO = itemDAO;
		m_worksWithBodyTypes = worksWithBodyTypes;		
	}
	
	/// <summary>
	/// Returns this so the call can follow construction, e.g. new
	/// CyneVikSimpleClosetItemModel(...).SetOwned(true).
	/// </summary>
	public CyneVikSimpleClosetItemModel SetOwned(bool tf) 
	{ 
		IsOwned = tf;
		return this;
	}

	// CyneVikClosetItemModel
	public string DisplayName { get { return m_displayName; } }
	public int ItemId { get { return m_itemId; } }
	public CyneVikItemType ItemType { get { return m_itemType; } }
	public TTLoader<Texture2D> CreateThumbnailLoader()
	{
		return m_itemDAO.CreateThumbnailLoader(m_itemId);
	}
	public void WearItem()
	{
		m_closetModel.WearItem(m_itemId);
	}
	public bool IsWearableOn(CyneVikBodyType bodyType) { return TTCollectionUtils.Contains<CyneVikBodyType>(bodyType, m_worksWithBodyTypes); }
	public bool IsOwned { get; set; }
	public TTCurrencyQty Price { get; set; }
	/// <summary>
	/// Worked out on each read, so a changed Price changes the index.
	/// </summary>
	public int CurrencyIndex { get { return m_closetModel.GetCurrencyIndex(Price.CurrencyId); } }
}
