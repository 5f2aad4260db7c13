/*
 * Store screen view holding the three filter tab buttons and the three subview views. Reset builds
 * the tab array through Init. Tabs are looked up by subview type through a clamped index. The
 * selected tab gets state 1 and white text, and the others get state 0 and black text.
 */
using UnityEngine;

public class StoreView : SongMgmtScreenViewBase {

	private static Color FILTER_FONT_SELECTED = Color.white;
	private static Color FILTER_FONT_UNSELECTED = Color.black;

	public LLStateToggleButtonPlacement m_filterLibraryButton;
	public LLStateToggleButtonPlacement m_filterPaidButton;
	public LLStateToggleButtonPlacement m_filterFreeButton;
	
	// main views
	public StorePaidView m_storePaidView;
	public StoreLibraryView m_storeLibraryView;
	public StoreFreeView m_storeFreeView;
	
	private bool m_init = false;
	private UIStateToggleBtn[] m_subviewTabs;
	
	
	/// <summary>
	/// Returns the same serialized view each time, after calling Reset on it.
	/// </summary>
	public StorePaidView NewStorePaidView() {
		m_storePaidView.Reset();
		return m_storePaidView;
	}
	public StoreLibraryView NewStoreLibraryView() {
		m_storeLibraryView.Reset();
		return m_storeLibraryView;
	}
	public StoreFreeView NewStoreFreeView() {
		m_storeFreeView.Reset();
		return m_storeFreeView;
	}
	
	public UIStateToggleBtn GetSubviewTab(StoreSubViewType type) {
		// m_subviewTabs is filled during Reset, so Reset must run before this or
		// UpdateSelectedFilterTab is called.
		return m_subviewTabs[SubviewTabIx(type)];
	}
	public void UpdateSelectedFilterTab(StoreSubViewType type) {
		UpdateSelectedTab(m_subviewTabs, SubviewTabIx(type), FILTER_FONT_SELECTED, FILTER_FONT_UNSELECTED);
	}

	private int SubviewTabIx(StoreSubViewType t) {
		// The index is the enum value minus one, clamped to the tab range: with three tabs, 0
		// gives 0, 2 gives 1 and 7 gives 2.
		return Mathf.Clamp((int)t-1, 0, m_subviewTabs.Length-1);
	}
	private void UpdateSelectedTab( UIStateToggleBtn[] tabs, int selectedIx, Color selectedFont, Color unselectedFont) {
		for (int i = 0; i < tabs.Length; ++i) {
			if (i == selectedIx) {
				tabs[i].SetState(1);
				// Each tab needs a SpriteText child to take the label colour.
				tabs[i].GetComponentInChildren<SpriteText>().SetColor(selectedFont);
			}
			else {
				tabs[i].SetState(0);
				tabs[i].GetComponentInChildren<SpriteText>().SetColor(unselectedFont);
			}
		}
	}
	
	#region IResettable implementation
	
	public override void Reset() {
		base.Reset();
		
		Init();
	}
	
	#endregion
	
	void Init() {
		if (!m_init) {
			// This order sets the index mapping: 0 library, 1 paid, 2 free.
			m_subviewTabs = new UIStateToggleBtn[] {
				m_filterLibraryButton.ManagedObject,
				m_filterPaidButton.ManagedObject,
				m_filterFreeButton.ManagedObject
			};
		}
	}
}
