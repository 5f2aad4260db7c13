/*
 * Wrapper that forwards every item-asset property to the asset it was given.
 */
using UnityEngine;

public class CyneVikResourceItemAsset : CyneVikItemAsset {
	private CyneVikItemAsset m_itemAsset;

	public CyneVikResourceItemAsset(CyneVikItemAsset itemAsset) {
		m_itemAsset = itemAsset;
	}

	#region CyneVikItemAsset

	public Texture2D ItemMainTexture {
		get { return m_itemAsset.ItemMainTexture;}
	}

	public CyneVikItemType ItemType { 
		get {
			return m_itemAsset.ItemType;
		}
	}

	public CyneVikItemComponent[] ItemComponents { 
		get {
			return m_itemAsset.ItemComponents;
		}
	}

	public CyneVikPartId[] HidesParts {
		get {
			return m_itemAsset.HidesParts;
		}
	}

	/// <summary>
	/// Does nothing, so calling this never destroys or unloads the wrapped asset.
	/// </summary>
	public void DestroyAndUnload() {
	}
	
	#endregion
}
