/*
 * List view for free songs that also holds the prefab for the extra "more free songs" cell.
 */
using UnityEngine;

public class StoreFreeListView : GenericCellListView<FreeSongCellView, FreeSongCellFactory> {
	
	public UIListButton m_moreFreeSongsCellPrefab;
	public UIListButton MoreFreeSongsCellPrefab {
		get {
			return m_moreFreeSongsCellPrefab;
		}
	}
}
