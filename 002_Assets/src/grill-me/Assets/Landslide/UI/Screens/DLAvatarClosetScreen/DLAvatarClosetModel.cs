/*
 * Loads the avatar store list from the server and feeds it into a lazily built delegate closet
 * model that does the filtering, selection, wearing and purchasing. CreateLoadRequest sends the
 * account's UUID. ProcessSuccessResponse converts each raw item into an item model, keeps the raw
 * data in a lookup by item id, and passes the models to the delegate. Most closet members just
 * forward to that delegate, and the delegate's filter event is re-raised from this model. Item and
 * thumbnail loaders read their URLs from the lookup, so they only succeed for ids that came back
 * in a loaded response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using QuameVio.GenericUI.Models;
using UnityEngine;

public class DLAvatarClosetModel : AbstractTWSModel<DLGetAvatarStoreItemsRequest>, CyneVikClosetModel
{
    private TTFSAvatarItemDAO m_itemDAO;
    /// <summary>
    /// Built on first access to DelegateModel and dropped in DoUnload, so a reload gets a fresh
    /// one.
    /// </summary>
    private CyneVikPocoClosetModel m_delegateModel;
    /// <summary>
    /// Keyed by the item id as a string: id 42 is stored under "42". GetItemData converts the id
    /// the same way.
    /// </summary>
    private Dictionary<string, DLAvatarClosetItemData> m_itemDataByItemId = new Dictionary<string, DLAvatarClosetItemData>();

    #region Model lifecycle
    /// <summary>
    /// Raised with this model as sender whenever the delegate's filter changes.
    /// </summary>
    public event EventHandler ItemFilterUpdated;
    
    protected override DLGetAvatarStoreItemsRequest CreateLoadRequest()
    {
        // The request carries only the player's UUID. DLGetAvatarStoreItemsRequest maps the
        // response into item data.
        TWRequestBuilder requestBuilder = new TWRequestBuilder("getAvatarStore").AddParam(TWParam.UUID, AccountModel.UUID);

        return new DLGetAvatarStoreItemsRequest(requestBuilder.Execute());
    }
    #endregion

    #region CyneVikClosetModel
    public CyneVikModel AvatarModel
    {
        get
        {
            return DelegateModel.AvatarModel;
        }
    }

    public CyneVikItemLoader CreateItemLoader(int itemId)
    {
        // The loader looks up the asset URL only when it runs, and loads this model first if
        // needed.
        return new CachingItemLoader(itemId, this, ItemDAO);
    }

    public TTLoader<Texture2D> CreateThumbnailLoader(int itemId)
    {
        // The thumbnail file comes from the DAO. The last loader argument says whether that file
        // already exists on disk.
        FileInfo thumbnailFileInfo = ItemDAO.GetItemThumbnailFile(itemId);
        DLAvatarClosetItemData itemData = GetItemData(itemId);
        // Ids missing from the lookup, including every id before a successful load, get a loader
        // that fails rather than one with no URL.
        if (itemData == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::CreateThumbnailLoader no item data for item " + itemId);
            return new TTFailLoader<Texture2D>(this);
        }
        
        return new TTWWWLoader<Texture2D>(itemData.ThumbnailUrl, this, thumbnailFileInfo, thumbnailFileInfo != null && thumbnailFileInfo.Exists);
    }

    public void RemoveUnownedItems()
    {
        DelegateModel.RemoveUnownedItems();
    }
    #endregion

    #region
    public DLAvatarClosetItemData GetItemData(int itemId)
    {
        DLAvatarClosetItemData itemData = null;
        // TryGetValue leaves itemData null when the id is absent, so callers must check for null.
        m_itemDataByItemId.TryGetValue(itemId.ToString(), out itemData);
        
        return itemData;
    }
    #endregion

    /// <summary>
    /// A nonzero value asks the closet screen to open on that item type tab. The presenter resets
    /// it to 0 after use.
    /// </summary>
    public int OverrideDefaultCategory
    {
        get;
        set;
    }

    protected override void ProcessSuccessResponse(DLGetAvatarStoreItemsRequest req)
    {
        // Items whose type, currency or gender code has no mapping are logged and left out. Only
        // converted items enter the lookup.
        List<CyneVikClosetItemModel> itemModels = new List<CyneVikClosetItemModel>();
        foreach(DLAvatarClosetItemData itemData in req.MappedObject)
        {
            CyneVikSimpleClosetItemModel itemModel = null;
            if(ToItemModel(itemData, out itemModel))
            {
                itemModels.Add(itemModel);
                // A repeated id overwrites the earlier data in the lookup, while both converted
                // models still go into the list.
                m_itemDataByItemId[itemData.ItemId.ToString()] = itemData;
            }
        }

        TTCurrencyQty zeroPriceQty = new TTCurrencyQty(Currencies[1], 0);
        CyneVikBodyType maleBody = DLAvatarBodyTypes.MALE;
        CyneVikBodyType femaleBody = DLAvatarBodyTypes.FEMALE;
        // testing
        itemModels.AddRange(new CyneVikClosetItemModel[]{
            new CyneVikSimpleClosetItemModel(1, DLAvatarItemTypes.BOTTOM, "Raw Blues", zeroPriceQty, this, ItemDAO, maleBody).SetOwned(true),
            new CyneVikSimpleClosetItemModel(2, DLAvatarItemTypes.TOP, "Red T-Shirt", zeroPriceQty, this, ItemDAO, maleBody).SetOwned(true),
            new CyneVikSimpleClosetItemModel(3, DLAvatarItemTypes.FOOTWEAR, "J's", zeroPriceQty, this, ItemDAO, maleBody).SetOwned(true),
            new CyneVikSimpleClosetItemModel(4, DLAvatarItemTypes.BOTTOM, "Faded Blues", zeroPriceQty, this, ItemDAO, femaleBody).SetOwned(true),
            new CyneVikSimpleClosetItemModel(5, DLAvatarItemTypes.TOP, "Halter Top", zeroPriceQty, this, ItemDAO, femaleBody).SetOwned(true),
            new CyneVikSimpleClosetItemModel(6, DLAvatarItemTypes.FOOTWEAR, "Blue Canvas", zeroPriceQty, this, ItemDAO, femaleBody).SetOwned(true),
        });
        
        // Items reach the delegate only here, after the response has been processed.
        DelegateModel.SetItems(itemModels.ToArray());
    }
    
    protected override void DoUnload()
    {
        // Unsubscribing before dropping the delegate stops an old delegate from raising this
        // model's event. The next access then builds a new one.
        if(m_delegateModel != null)
        {
            m_delegateModel.ItemFilterUpdated -= OnDelegateItemFilterUpdated;
            m_delegateModel = null;
        }
        m_itemDataByItemId.Clear();
    }

    public MyCurrencyModel GetCurrencyModel(TTCurrencyId cid)
    {
        return DelegateModel.GetCurrencyModel(cid);
    }
    
    public int GetCurrencyIndex(TTCurrencyId cid)
    {
        return DelegateModel.GetCurrencyIndex(cid);
    }

    public void WearItem(int itemId)
    {
        DelegateModel.WearItem(itemId);
    }

    public CyneVikClosetItemModel GetItem(int itemId)
    {
        return DelegateModel.GetItem(itemId);
    }

    public CyneVikItemType[] ItemTypes
    {
        get
        {
            return DelegateModel.ItemTypes;
        }
    }

    public TTCurrencyId[] Currencies
    {
        get
        {
            return DelegateModel.Currencies;
        }
    }
    
    public int FilterItemTypeIndex
    {
        get
        {
            return DelegateModel.FilterItemTypeIndex;
        }
        set
        {
            DelegateModel.FilterItemTypeIndex = value;
        }
    }
    
    public CyneVikItemType FilterItemType
    {
        get
        {
            return DelegateModel.FilterItemType;
        }
    }

    public CyneVikClosetItemModel[] AllItems
    {
        get
        {
            return DelegateModel.AllItems;
        }
    }

    public CyneVikClosetItemModel[] ItemsForBodyAndFilterItemType
    {
        get
        {
            return DelegateModel.ItemsForBodyAndFilterItemType;
        }
    }

    public CyneVikClosetSelectedItemModel SelectedItemModel
    {
        get
        {
            return DelegateModel.SelectedItemModel;
        }
    }

    #region Internal
    /// <summary>
    /// Built once per load. The avatar model and both currency models come from the service
    /// locator. The item types and currency ids are fixed lists, and the currency ids are given in
    /// the same order as their currency models.
    /// </summary>
    private CyneVikPocoClosetModel DelegateModel
    {
        get
        {
            if(m_delegateModel == null)
            {
                CyneVikModel avatarModel = ServiceLocator.Get.GetService<CyneVikModel>();
                CyneVikItemType[] itemTypes = new CyneVikItemType[]{
                    new CyneVikItemType("top", "Tops"),
                    new CyneVikItemType("bottom", "Pants"),
                    new CyneVikItemType("footwear", "Shoes"),
                    new CyneVikItemType("hat", "Hats")};
                TTCurrencyId[] currencies = new TTCurrencyId[]{
                    new TTCurrencyId("coins", "Coins"),
                    new TTCurrencyId("cred", "Cred")};
                MyCurrencyModel[] currencyModels = new MyCurrencyModel[]{
                    ServiceLocator.Get.GetService<MyGoldNotesModel>(),
                    ServiceLocator.Get.GetService<MySilverStarsModel>()};
                CyneVikPocoClosetModel delegateModel = new CyneVikPocoClosetModel(avatarModel, ItemDAO, itemTypes, currencies, currencyModels, new DLAvatarItemPurchaseService(), this);
                // This is the only place a delegate is made, so this subscription pairs with the
                // unsubscribe in DoUnload.
                delegateModel.ItemFilterUpdated += OnDelegateItemFilterUpdated;
                m_delegateModel = delegateModel;
            }
            return m_delegateModel;
        }
    }

    private void OnDelegateItemFilterUpdated(object sender, EventArgs args)
    {
        // The null check skips raising when nobody listens. The delegate never appears as the
        // sender.
        if(ItemFilterUpdated != null)
        {
            ItemFilterUpdated(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// Maps the server's item_type code: 1 is bottom, 2 footwear, 3 headwear and 5 top. Any other
    /// value, such as 0 or 4, gives null and the item is dropped.
    /// </summary>
    private CyneVikItemType ItemTypeFor(int dataVal)
    {
        switch(dataVal)
        {
            case 1:
                return DLAvatarItemTypes.BOTTOM;
            case 2:
                return DLAvatarItemTypes.FOOTWEAR;
            case 3:
                return DLAvatarItemTypes.HEADWEAR;
            case 5:
                return DLAvatarItemTypes.TOP;
            default:
                return null;
        }
    }
    
    /// <summary>
    /// Currency code 0 is coins and 1 is cred. A code the XML left unset is 0, so it counts as
    /// coins.
    /// </summary>
    private TTCurrencyId CurrencyFor(int dataVal)
    {
        switch(dataVal)
        {
            case 0:
                return DLCurrencyTypes.COINS;
            case 1:
                return DLCurrencyTypes.CRED;
            default:
                return null;
        }
    }
    
    /// <summary>
    /// Gender code 0 fits the male body, 1 the female body and 2 both. Other values give null and
    /// drop the item.
    /// </summary>
    private CyneVikBodyType[] WorksWithBodiesFor(int dataVal)
    {
        switch(dataVal)
        {
            case 0:
                return new CyneVikBodyType[]{DLAvatarBodyTypes.MALE};
            case 1:
                return new CyneVikBodyType[]{DLAvatarBodyTypes.FEMALE};
            case 2:
                return new CyneVikBodyType[]{DLAvatarBodyTypes.MALE, DLAvatarBodyTypes.FEMALE};
            default:
                return null;
        }
    }

    /// <summary>
    /// Checks run in order (type, then currency, then bodies), and the first failure logs a warning
    /// and returns false with itemModel null. Example: ItemType 5, Currency 1, Gender 2 and Price
    /// 100 give a top priced at 100 cred that fits both bodies, with ownership copied from the
    /// data.
    /// </summary>
    private bool ToItemModel(DLAvatarClosetItemData itemData, out CyneVikSimpleClosetItemModel itemModel)
    {
        itemModel = null;
        
        CyneVikItemType itemType = ItemTypeFor(itemData.ItemType);
        if(itemType == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::ToItemModel no itemtype for value '" + itemData.ItemType + " item[" + itemData.ItemId + "] '" + itemData.DisplayName + "'");
            return false;
        }

        TTCurrencyId itemCurrency = CurrencyFor(itemData.Currency);
        if(itemCurrency == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::ToItemModel no currency id for value '" + itemData.Currency + " item[" + itemData.ItemId + "] '" + itemData.DisplayName + "'");
            return false;
        }
        
        CyneVikBodyType[] worksWithBodies = WorksWithBodiesFor(itemData.Gender);
        if(worksWithBodies == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + GetType() + "::ToItemModel no bodies id for value '" + itemData.Gender + " item[" + itemData.ItemId + "] '" + itemData.DisplayName + "'");
            return false;
        }
        
        itemModel = new CyneVikSimpleClosetItemModel(itemData.ItemId, itemType, itemData.DisplayName, new TTCurrencyQty(itemCurrency, itemData.Price), this, ItemDAO, worksWithBodies);
        itemModel.IsOwned = itemData.IsOwned;
        return true;
    }

    /// <summary>
    /// Looked up lazily, so the service locator is asked only when a DAO is first needed.
    /// </summary>
    private TTFSAvatarItemDAO ItemDAO
    {
        get
        {
            if(m_itemDAO == null)
            {
                m_itemDAO = ServiceLocator.Get.GetService<TTFSAvatarItemDAO>();
            }
            return m_itemDAO;
        }
    }

    /// <summary>
    /// Starts with an empty URL because the asset URL is known only after the closet data has
    /// loaded.
    /// </summary>
    internal class CachingItemLoader : CyneVikAssetBundleItemLoader
    {
        private DLAvatarClosetModel m_closetModel;
        private CyneVikItemDAO m_itemDAO;

        internal CachingItemLoader(int itemId, DLAvatarClosetModel closetModel, CyneVikItemDAO itemDAO)
        : base(itemId, string.Empty)
        {
            m_closetModel = closetModel;
            m_itemDAO = itemDAO;
        }

        public override IEnumerator LoadItem()
        {
            // Loading the closet model here lets an item load start before anything else has
            // loaded the store. A failed store load marks this loader as errored.
            if(!m_closetModel.IsLoaded)
            {
                yield return m_closetModel.StartCoroutine(m_closetModel.LoadCoroutine());
                
                if(m_closetModel.IsError)
                {
                    Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadItem failed to load closet model");
                    IsError = true;
                    yield break;
                }
            }
            
            // Ids absent from the response end the load with an error instead of requesting an
            // empty URL.
            DLAvatarClosetItemData itemData = m_closetModel.GetItemData(ItemId);
            if(itemData == null)
            {
                Debug.LogWarning("[" + Time.time + "] " + GetType() + "::LoadItem no item data for item id " + ItemId);
                IsError = true;
                yield break;
            }
            
            Url = itemData.AssetUrl;
            // The base load runs as a coroutine started on the closet model, and this loader waits
            // for it to finish.
            yield return m_closetModel.StartCoroutine(base.LoadItem());
            
            // Only a load that produced an item saves the downloaded bytes through the DAO, keyed
            // by item id.
            if(Item != null)
            {
                m_itemDAO.SaveItem(ItemId, www.bytes);
            }
        }
    }
    #endregion
}
