/*
 * Drives the store screen, which switches between library, paid and free subviews through three
 * filter tabs. Setup dims and disables the tabs, marks Paid as selected and turns on gold-note
 * navigation. It then starts the optional gold-note button bar and shows the subview saved in
 * StoreModel.ActiveSubview, or Paid when none is set. Once the screen has loaded, the tabs are
 * enabled, re-highlighted and given click handlers. Only one subview presenter is active at a
 * time; switching unbinds the old one before Reset, Bind and Go run on the new one.
 */
using UnityEngine;

public class StorePresenter : SongMgmtScreenPresenter<StoreModel,StoreView> {

	public WhatAreGoldNotesPopupPresenter m_whatAreGoldNotesPopupPresenter;
	
	/// <summary>
	/// Optional: every use checks for null, so the screen works without a gold-note bar.
	/// </summary>
	public MBPresenter m_goldNoteButtonBarPresenter;


	/// <summary>
	/// Localization keys for LStr.Get; the screen reads the private filter tab keys below in
	/// ScreenGoSetup.
	/// </summary>
	public static string LS_SORT_TAB_BY_SONG		= "TBButtonTitleSong";
	public static string LS_SORT_TAB_BY_POPULARITY	= "TBButtonTitlePopularity";
	public static string LS_SORT_TAB_BY_ARTIST		= "TBButtonTitleArtist";
	public static string LS_SORT_TAB_BY_NAME		= "TBButtonTitleName";
	public static string LS_SORT_TAB_BY_RELEASE_DATE	= "TBButtonTitleReleaseDate";
	public static string LS_SORT_TAB_BY_DIFFICULTY	= "TBButtonTitleDifficulty";

	private static string LS_FILTER_TAB_LIBRARY	= "MSLibrary";
	private static string LS_FILTER_TAB_PAID	= "MSPaid";
	private static string LS_FILTER_TAB_FREE	= "MSFree";

	private static Color BUTTON_ENABLED_COLOR = Color.white;
	/// <summary>
	/// White at 40% opacity; EnableControl uses it to dim disabled tabs.
	/// </summary>
	private static Color BUTTON_DISABLED_COLOR = new Color(1.0f,1.0f,1.0f,0.4f);
	
	
	public override Place Place {
		get {
			return StoreScreen.PLACE;
		}
	}
	
	public override StoreModel Model {
		get {
			return ServiceLocator.Get.GetService<StoreModel>();
		}
	}
	
	protected override int ScreenPanelIndex {
		get {
			return ScreenMenuManager.PANEL_STORE;
		}
	}
	
	protected override bool DisplaysLogo {
		get {
			return false;
		}
	}
	
	
	protected override void ScreenBind() {
		NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.OPEN_WHAT_ARE_GOLD_NOTES_POPUP, OnOpenWhatAreGoldNotesPopup);
		NotificationBus.Get.RegisterListener<LLNotifications>(LLNotifications.SHOW_STORE_LIBRARY, OnShowStoreLibrary);
	}
	
	protected override void ScreenGoSetup() {
		m_view.GetSubviewTab(StoreSubViewType.LIBRARY).Text = LStr.Get (LS_FILTER_TAB_LIBRARY);
		m_view.GetSubviewTab(StoreSubViewType.PAID).Text = LStr.Get (LS_FILTER_TAB_PAID);
		m_view.GetSubviewTab(StoreSubViewType.FREE).Text = LStr.Get (LS_FILTER_TAB_FREE);
		
		// Tabs stay disabled, and get no click delegates, until ScreenGoLoaded, so they cannot
		// switch subviews before then.
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.LIBRARY), false);
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.PAID), false);
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.FREE), false);

		m_view.UpdateSelectedFilterTab(StoreSubViewType.PAID);
		
		MyGoldNotesModel mgnModel = ServiceLocator.Get.GetService<MyGoldNotesModel>();
		mgnModel.NavEnabledEarnFree = true;
		mgnModel.NavEnabledBuy = true;
		
		if (m_goldNoteButtonBarPresenter != null) {
			m_goldNoteButtonBarPresenter.Reset();
			m_goldNoteButtonBarPresenter.Bind();
			m_goldNoteButtonBarPresenter.Go();
		}
		
		// set default subview if not set
		if (Model.ActiveSubview == StoreSubViewType.UNSET) {
			Model.ActiveSubview = StoreSubViewType.PAID;
		}
		
		// The choice lives on StoreModel rather than on this presenter, so setup shows whatever
		// subview the model last recorded.
		ShowSubview(Model.ActiveSubview);
	}
	
	protected override void ScreenGoLoaded() {
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.LIBRARY), true);
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.PAID), true);
		EnableControl(m_view.GetSubviewTab(StoreSubViewType.FREE), true);
		
		// Applies the highlight for the active subview again now that the tabs are enabled.
		m_view.UpdateSelectedFilterTab(Model.ActiveSubview);
		
		BindSubviewTabs();
	}

	protected override void ScreenUnbind() {
		if (m_goldNoteButtonBarPresenter != null) {
			m_goldNoteButtonBarPresenter.Unbind();
		}
		
		// The active subview is unbound first, which releases its listeners and alerts before the
		// screen's own listeners are removed.
		ClearActiveSubview();
		
		NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.OPEN_WHAT_ARE_GOLD_NOTES_POPUP, OnOpenWhatAreGoldNotesPopup);
		NotificationBus.Get.RemoveListener<LLNotifications>(LLNotifications.SHOW_STORE_LIBRARY, OnShowStoreLibrary);
		UnbindSubviewTabs();
	}
	

	
	private void OnOpenWhatAreGoldNotesPopup(Notification n) {
		// The popup is opened with a null model.
		m_whatAreGoldNotesPopupPresenter.Open(null);
	}
	
	#region tab handling

	private void BindSubviewTabs() {
		m_view.GetSubviewTab(StoreSubViewType.LIBRARY).SetValueChangedDelegate(OnSubviewLibraryTabClicked);
		m_view.GetSubviewTab(StoreSubViewType.PAID).SetValueChangedDelegate(OnSubviewPaidTabClicked);
		m_view.GetSubviewTab(StoreSubViewType.FREE).SetValueChangedDelegate(OnSubviewFreeTabClicked);
	}

	private void UnbindSubviewTabs() {
		m_view.GetSubviewTab(StoreSubViewType.LIBRARY).SetValueChangedDelegate(null);
		m_view.GetSubviewTab(StoreSubViewType.PAID).SetValueChangedDelegate(null);
		m_view.GetSubviewTab(StoreSubViewType.FREE).SetValueChangedDelegate(null);
	}
	
	private void OnSubviewLibraryTabClicked( IUIObject o ) {
		ShowSubview(StoreSubViewType.LIBRARY);
	}
	
	/// <summary>
	/// The SHOW_STORE_LIBRARY notification opens the library tab without a tab click.
	/// </summary>
	private void OnShowStoreLibrary(Notification n) {
		ShowSubview(StoreSubViewType.LIBRARY);
	}
	
	private void OnSubviewPaidTabClicked( IUIObject o ) {
		ShowSubview(StoreSubViewType.PAID);
	}
	
	private void OnSubviewFreeTabClicked( IUIObject o ) {
		ShowSubview(StoreSubViewType.FREE);
	}

	#endregion


	#region subview handling
	
	private void ShowSubview(StoreSubViewType subviewType) {
		// The highlight and ActiveSubview are updated even when that subview is already active;
		// ChangeSubviewPresenter then returns without rebuilding.
		m_view.UpdateSelectedFilterTab(subviewType);
		Model.ActiveSubview = subviewType;

		switch (subviewType) {
		case StoreSubViewType.FREE:
			ChangeSubviewPresenter(m_view.NewStoreFreeView().Presenter as PresenterWithId);
			break;
			
		case StoreSubViewType.LIBRARY:
			ChangeSubviewPresenter(m_view.NewStoreLibraryView().Presenter as PresenterWithId);
			break;
			
		// Any other value, UNSET included, falls back to the paid subview.
		default:
			ChangeSubviewPresenter(m_view.NewStorePaidView().Presenter as PresenterWithId);
			break;
		}
	}
	
	private void ChangeSubviewPresenter(PresenterWithId p) {
		// A matching Id means the requested subview is already bound and running, so it is not
		// torn down and rebuilt.
		if (m_activeSubviewPresenter != null && m_activeSubviewPresenter.Id == p.Id) {
			return;
		}
		
		ClearActiveSubview();
		
		m_activeSubviewPresenter = p;
		// Reset, Bind, Go is the same order used for the gold-note bar in ScreenGoSetup.
		m_activeSubviewPresenter.Reset();
		m_activeSubviewPresenter.Bind();
		m_activeSubviewPresenter.Go();
	}
	
	private void ClearActiveSubview() {
		if (m_activeSubviewPresenter != null) {
			m_activeSubviewPresenter.Unbind();
			m_activeSubviewPresenter = null;
		}
	}
	
	/// <summary>
	/// Null when no subview is showing; only ChangeSubviewPresenter sets it and only
	/// ClearActiveSubview clears it.
	/// </summary>
	private PresenterWithId m_activeSubviewPresenter;

	#endregion

	public static void EnableControl(AutoSpriteControlBase c, bool tf) {
		c.controlIsEnabled = tf;
		// For example, false dims the control to white at 0.4 alpha and also makes it unclickable
		// through controlIsEnabled.
		c.SetColor(tf ? BUTTON_ENABLED_COLOR : BUTTON_DISABLED_COLOR);
	}
}
