/*
 * Closet state for one avatar: the closet item models, the item types that can be filtered, and
 * the currencies with their matching currency models. The selected-item model created in the
 * constructor handles wearing items and holds the current filter item type. FilterItemTypeIndex
 * reads and changes that type and raises ItemFilterUpdated. ItemsForBodyAndFilterItemType combines
 * the filter type with the avatar's body type to pick the visible items. RemoveUnownedItems checks
 * the avatar's outfit against ownership in the item list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class CyneVikPocoClosetModel : CyneVikClosetModel, Model {
	private CyneVikItemDAO m_itemDAO;
	private TTCurrencyId[] m_currencies;
	private MyCurrencyModel[] m_currencyModels;
	private CyneVikItemType[] m_itemTypes;
	/// <summary>
	/// Stays null until SetItems is called. GetItem then returns null and RemoveUnownedItems treats
	/// every outfit item as unowned.
	/// </summary>
	private CyneVikClosetItemModel[] m_items = null;
	private CyneVikModel m_avatarModel;
	private CyneVikClosetSelectedItemModel m_selectedItemModel;

	public event System.EventHandler ItemFilterUpdated;

	public CyneVikPocoClosetModel(
			CyneVikModel avatarModel, CyneVikItemDAO itemDAO, 
			CyneVikItemType[] itemTypes, TTCurrencyId[] currencies, MyCurrencyModel[] currencyModels,
			CyneVikClosetPurchaseService purchaseService,
			MonoBehaviour coroutineMgr) {
		m_avatarModel = avatarModel;
		m_itemDAO = itemDAO;
		m_itemTypes = itemTypes;
		// The selected-item model gets this closet and the same avatar model, DAO and services.
		// The current filter item type is stored in it rather than here.
		m_selectedItemModel = new CyneVikPocoClosetSelectedItemModel(this, avatarModel, itemDAO, purchaseService, coroutineMgr);
		m_currencies = currencies;
		m_currencyModels = currencyModels;
	}

	#region CyneVikClosetModel implementation
	
	public CyneVikModel AvatarModel { get { 
			return m_avatarModel; 
		}
	}
	
	public void SetItems(CyneVikClosetItemModel[] items) {
		m_items = items;
	}

	/// <summary>
	/// Collects the item type of every outfit item that is missing from the closet list or not
	/// owned, then removes them in one call only when there is at least one. For example, an outfit
	/// with owned shirt 3 and unowned hat 7 loses only the hat's type.
	/// </summary>
	public void RemoveUnownedItems() {
		List<CyneVikItemType> itemTypes = new List<CyneVikItemType>();
		foreach(CyneVikItem item in m_avatarModel.Outfit) {
			CyneVikClosetItemModel itemModel = GetItem(item.ItemId);
			if (itemModel == null || !itemModel.IsOwned) {
				itemTypes.Add(item.ItemType);
			}
		}
		if (itemTypes.Count > 0) {
			m_avatarModel.RemoveOutfitItems(itemTypes);
		}
	}

	/// <summary>
	/// m_currencies and m_currencyModels are looked up by the same index, so the two arrays must
	/// keep the same length and order.
	/// </summary>
	public MyCurrencyModel GetCurrencyModel(TTCurrencyId cid) {
		return m_currencyModels[GetCurrencyIndex(cid)];
	}

	public int GetCurrencyIndex(TTCurrencyId cid) {
		return TTCollectionUtils.IndexOf(cid, m_currencies);
	}

	/// <summary>
	/// Linear scan that skips null entries and returns the first item with a matching id. It
	/// returns null when no list is set or no item matches.
	/// </summary>
	public CyneVikClosetItemModel GetItem(int itemId) {
		if (m_items != null) {
			foreach(CyneVikClosetItemModel item in m_items){
				if (item != null && (item.ItemId == itemId)) {
					return item;
				}
			}
		}
		return null;
	}

	public void WearItem(int itemId) {
		m_selectedItemModel.WearItem(itemId);
	}

	public CyneVikClosetSelectedItemModel SelectedItemModel { get { return m_selectedItemModel; } }

	#endregion


	#region CyneVikClosetModel implementation

	public TTCurrencyId[] Currencies { get { return TTCollectionUtils.Copy(m_currencies); } }

	public CyneVikItemType[] ItemTypes { get { return TTCollectionUtils.Copy(m_itemTypes); } }

	/// <summary>
	/// A new filter and list are built on every read from the avatar's current body type and the
	/// filter type, so the result follows later changes to either.
	/// </summary>
	public CyneVikClosetItemModel[] ItemsForBodyAndFilterItemType { 
			get {
				TTFilter<CyneVikClosetItemModel> filter = new BodyAndItemTypeFilter(m_avatarModel.Config.BodyType, FilterItemType);
				return TTFilterUtils.Filter(m_items, new List<CyneVikClosetItemModel>(), filter).ToArray();
			}
	}

	public CyneVikItemType FilterItemType { get { 
			return m_selectedItemModel.ItemType; 
		} 
	}

	public int OverrideDefaultCategory { get; set; }

	#endregion

	#region CyneVikClosetModel implementation

	private int GetItemTypeIndex(CyneVikItemType t) {
		return TTCollectionUtils.IndexOf(t, m_itemTypes);
	}

	public int FilterItemTypeIndex {
		get {
			return GetItemTypeIndex(m_selectedItemModel.ItemType);
		}

		// The index is clamped, so with 4 types a value of 9 selects index 3. The event fires only
		// when the chosen type differs from the current one, so setting the same index again
		// raises nothing. At least one item type is required.
		set {
			int index = Mathf.Clamp(value, 0, m_itemTypes.Length - 1);
			if (!m_itemTypes[index].Equals(m_selectedItemModel.ItemType)) {
				m_selectedItemModel.ItemType = m_itemTypes[index];
				DispatchItemFilterUpdated();
			}
		}
	}

	public CyneVikClosetItemModel[] AllItems {
		get {
			return TTCollectionUtils.Copy(m_items);
		}
	}

	#endregion

	public virtual TTLoader<Texture2D> CreateThumbnailLoader(int itemId) {
		return m_itemDAO.CreateThumbnailLoader(itemId);
	}

	/// <summary>
	/// The event is raised only when something has subscribed.
	/// </summary>
	protected void DispatchItemFilterUpdated() {
		if (ItemFilterUpdated != null) {
			ItemFilterUpdated(this, EventArgs.Empty);
		}
	}

	internal class BodyAndItemTypeFilter : TTFilter<CyneVikClosetItemModel> 
	{
		private CyneVikBodyType m_bodyType;
		private CyneVikItemType m_itemType;
		
		public BodyAndItemTypeFilter(CyneVikBodyType bodyType, CyneVikItemType itemType) {
			m_bodyType = bodyType;
			m_itemType = itemType;
		}
		/// <summary>
		/// Accepts only non-null items whose item type equals the filter type and that report being
		/// wearable on the filter's body type.
		/// </summary>
		public bool Accept(CyneVikClosetItemModel obj) {
			if (obj == null) {
				return false;
			}
			return m_itemType.Equals(obj.ItemType) && obj.IsWearableOn(m_bodyType);
		}
	}
}
