using System.Text;
using UnityEngine;

/// <summary>
/// The avatar screens of scene 1, as the host declares them: the closet ("Gear") and the avatar
/// customization panels, and the blank bundles of the closet's items.
/// </summary>
public static class AvatarScreens
{
	static readonly string[] ITEM_TYPE_TABS = { "TopsTab", "PantsTab", "ShoesTab", "HatsTab" };
	const int ITEM_CELLS_PER_COL = 4;

	/// <summary>
	/// A downloaded item bundle is a blank placeholder naming the item type it holds: its main asset
	/// is an item prefab carrying that item asset.
	/// </summary>
	public static void RegisterItemBundles()
	{
		AssetBundle.Build = delegate(byte[] bytes) {
			GameObject item = new GameObject("bundle item");
			item.SetActive(false);
			item.AddComponent<TTMonoAvatarItemAsset>().m_itemType = Encoding.UTF8.GetString(bytes);
			return item;
		};
	}

	public static void DeclareCloset(GameObject menus)
	{
		GameObject closet = Child(menus, EditorWiring.Declare("AvatarCloset", typeof(UIPanel), typeof(DLAvatarClosetPresenter), typeof(DLAvatarClosetView)));
		DLAvatarClosetView view = closet.GetComponent<DLAvatarClosetView>();
		view.m_itemTypeTabs = new LLRadioButtonPlacement[ITEM_TYPE_TABS.Length];
		for (int i = 0; i < ITEM_TYPE_TABS.Length; i++)
		{
			HostRadioButtonPlacement tab = Declare(closet, ITEM_TYPE_TABS[i], typeof(HostRadioButtonPlacement)).GetComponent<HostRadioButtonPlacement>();
			tab.m_radioGroup = 1;
			view.m_itemTypeTabs[i] = tab;
		}
		closet.GetComponent<DLAvatarClosetPresenter>().m_loadFailedNoInternetAlertPresenter =
			Declare(closet, "NoInternetAlert", typeof(GenericNoInternetAlertPresenter)).GetComponent<GenericNoInternetAlertPresenter>();

		GameObject closetView = Declare(closet, "Closet", typeof(CyneVikMonoClosetView));
		view.m_closetView = closetView.GetComponent<CyneVikMonoClosetView>();
		DeclareItemList(closetView);
		DeclareSelectedItem(closetView);
	}

	public static void DeclareCustomization(GameObject menus)
	{
		GameObject cust = Child(menus, EditorWiring.Declare("AvatarCustomization", typeof(UIPanel), typeof(DLCyneVikCustomizationPresenter), typeof(DLCyneVikCustomizationView),
			typeof(CyneVikMonoCustPresenter), typeof(CyneVikMonoCustView)));
		// each toggle has a state for each of the choices DLServiceLoader.RegisterAvatarModel sets up
		CyneVikMonoCustPresenter presenter = cust.GetComponent<CyneVikMonoCustPresenter>();
		presenter.m_bodyOptionsPresenter = DeclareOption<CyneVikCustBodyOptionsPresenter>(cust, "Body", 2);
		presenter.m_skinOptionsPresenter = DeclareOption<CyneVikCustSkinOptionsPresenter>(cust, "Skin", 5);
		presenter.m_headOptionsPresenter = DeclareOption<CyneVikCustHeadOptionsPresenter>(cust, "Head", 3);
		presenter.m_hairOptionsPresenter = DeclareOption<CyneVikCustHairOptionsPresenter>(cust, "Hair", 3);
		presenter.m_hairColorOptionsPresenter = DeclareOption<CyneVikCustHairColorOptionsPresenter>(cust, "HairColor", 4);
	}

	// The list of item columns, each column a container of item cells; a cell's wear button,
	// thumbnail and price sit on its background, hidden with it while the cell is empty.
	static void DeclareItemList(GameObject closetView)
	{
		GameObject list = Declare(closetView, "ItemList", typeof(DLAvatarClosetColListView), typeof(CyneVikClosetListPresenter));
		DLAvatarClosetColListView listView = list.GetComponent<DLAvatarClosetColListView>();
		listView.m_scrollList = Declare(list, "ScrollList", typeof(UIScrollList)).GetComponent<UIScrollList>();
		listView.m_colViewFactory = Declare(list, "ColumnFactory", typeof(DLAvatarClosetColViewFactory)).GetComponent<DLAvatarClosetColViewFactory>();

		GameObject col = new GameObject("ItemColumn");
		col.SetActive(false);
		DLAvatarClosetColView colView = col.AddComponent<DLAvatarClosetColView>();
		colView.m_listItemContainer = col.AddComponent<ContainerClippingUIListButton>();
		colView.m_itemCells = new DLAvatarClosetItemCellView[ITEM_CELLS_PER_COL];
		for (int i = 0; i < ITEM_CELLS_PER_COL; i++)
		{
			GameObject cell = Child(col, new GameObject("ItemCell" + (i + 1)));
			DLAvatarClosetItemCellView cellView = cell.AddComponent<DLAvatarClosetItemCellView>();
			cell.AddComponent<DLAvatarClosetItemCellPresenter>();
			cellView.m_background = Child(cell, new GameObject("ItemBkg" + (i + 1))).AddComponent<PackedSprite>();
			cellView.m_wearButton = Child(cellView.m_background.gameObject, new GameObject("WearButton" + (i + 1))).AddComponent<UIButton>();
			cellView.m_thumbnailView = Child(cellView.m_background.gameObject, new GameObject("Thumbnail" + (i + 1))).AddComponent<ClippableMeshView>();
			cellView.m_priceLabel = Child(cellView.m_background.gameObject, new GameObject("Price" + (i + 1))).AddComponent<SpriteText>();
			cellView.m_currencySymbols = Child(cellView.m_background.gameObject, new GameObject("CurrencySymbol" + (i + 1))).AddComponent<PackedSprite>();
			colView.m_itemCells[i] = cellView;
		}
		listView.m_colViewFactory.m_prefabs = new DLAvatarClosetColView[] { colView };
	}

	// The item worn for the tab's type, with the purchase popups its presenter finds under it.
	static void DeclareSelectedItem(GameObject closetView)
	{
		GameObject selected = Declare(closetView, "SelectedItem", typeof(CyneVikEZClosetSelectedItemView), typeof(CyneVikMonoClosetSelectedItemPresenter));
		CyneVikEZClosetSelectedItemView view = selected.GetComponent<CyneVikEZClosetSelectedItemView>();
		view.m_displayName = Declare(selected, "ItemName", typeof(LLLabelPlacement)).GetComponent<LLLabelPlacement>();
		view.m_buyButton = Declare(selected, "BuyButton", typeof(LLButtonPlacement)).GetComponent<LLButtonPlacement>();
		view.m_removeButton = Declare(selected, "RemoveButton", typeof(LLButtonPlacement)).GetComponent<LLButtonPlacement>();
		view.m_currencySymbols = Declare(selected, "CurrencySymbol", typeof(LLSpritePlacement)).GetComponent<LLSpritePlacement>();

		Declare(selected, "PurchaseConfirmation", typeof(CyneVikModalClosetPurchaseConfirmationPresenter)).GetComponent<CyneVikModalClosetPurchaseConfirmationPresenter>()
			.m_viewPrefab = Declare(selected, "PurchaseConfirmationPopup", typeof(CyneVikEZModalClosetPurchaseConfirmationView)).GetComponent<CyneVikEZModalClosetPurchaseConfirmationView>();
		Declare(selected, "PurchaseComplete", typeof(CyneVikClosetPurchaseCompletePresenter)).GetComponent<CyneVikClosetPurchaseCompletePresenter>()
			.m_viewPrefab = Declare(selected, "PurchaseCompletePopup", typeof(MBModalAlertPopupView)).GetComponent<MBModalAlertPopupView>();
		Declare(selected, "PurchaseFailedInsufCoins", typeof(DLAvatarClosetPurchaseFailedInsufCoinsPresenter)).GetComponent<DLAvatarClosetPurchaseFailedInsufCoinsPresenter>()
			.m_viewPrefab = Declare(selected, "InsufCoinsPopup", typeof(DLAvatarClosetPurchaseFailedInsufCoinsView)).GetComponent<DLAvatarClosetPurchaseFailedInsufCoinsView>();
		Declare(selected, "PurchaseFailedInsufCred", typeof(CyneVikClosetPurchaseFailedInsufCredPresenter)).GetComponent<CyneVikClosetPurchaseFailedInsufCredPresenter>()
			.m_viewPrefab = Declare(selected, "InsufCredPopup", typeof(CyneVikEZClosetPurchaseFailedInsufCredView)).GetComponent<CyneVikEZClosetPurchaseFailedInsufCredView>();
	}

	// One customization option: its label and a toggle button with a state for each of its choices.
	static T DeclareOption<T>(GameObject cust, string name, int numChoices) where T : CyneVikCustToggleOptionsPresenter
	{
		GameObject option = Declare(cust, name + "Option", typeof(T), typeof(CyneVikCustEZToggleOptionsView));
		CyneVikCustEZToggleOptionsView view = option.GetComponent<CyneVikCustEZToggleOptionsView>();
		view.m_label = Declare(option, name + "Label", typeof(LLLabelPlacement)).GetComponent<LLLabelPlacement>();
		HostStateToggleButtonPlacement toggle = Declare(option, name + "Toggle", typeof(HostStateToggleButtonPlacement)).GetComponent<HostStateToggleButtonPlacement>();
		toggle.m_stateCount = numChoices;
		view.m_toggleButton = toggle;
		return option.GetComponent<T>();
	}

	static GameObject Declare(GameObject parent, string name, params System.Type[] components)
	{
		return Child(parent, EditorWiring.Declare(name, components));
	}

	static GameObject Child(GameObject parent, GameObject child)
	{
		child.transform.parent = parent.transform;
		return child;
	}
}
