/*
 * Unity item asset whose inspector fields are turned into typed values on first access and then
 * cached. The item type, the hidden part ids and the item components found under its transform are
 * each built once.
 */
using UnityEngine;

public class TTMonoAvatarItemAsset : MonoBehaviour, CyneVikItemAsset {

	public Texture2D m_itemMainTexture = null;
	public string m_itemType = null;
	public string[] m_hidesParts = null;

	private CyneVikItemType m_itemTypeObj = null;
	private CyneVikPartId[] m_hidesPartIds = null;
	private CyneVikItemComponent[] m_itemComponents = null;

	#region CyneVikItemAsset

	public Texture2D ItemMainTexture {
		get { return m_itemMainTexture;}
	}

	/// <summary>
	/// Built once from m_itemType, so later edits to the string are not seen.
	/// </summary>
	public CyneVikItemType ItemType { 
		get {
			if (m_itemTypeObj == null) {
				m_itemTypeObj = new CyneVikItemType(m_itemType);
			}
			return m_itemTypeObj;
		}
	}

	public CyneVikItemComponent[] ItemComponents { 
		get {
			if (m_itemComponents == null) {
				// Components are collected from this transform the first time and reused after
				// that.
				m_itemComponents = CyneVikUtils.GetComponents<CyneVikItemComponent>(transform);
			}
			return m_itemComponents;
		}
	}

	public CyneVikPartId[] HidesParts {
		get {
			if (m_hidesPartIds == null) {
				// When no hidden parts are set the result is an empty array, so HidesParts never
				// returns null.
				if (m_hidesParts == null) {
					m_hidesPartIds = new CyneVikPartId[]{};
				} else {
					CyneVikPartId[] newArray = new CyneVikPartId[m_hidesParts.Length];
					for (int i = 0; i < m_hidesParts.Length; i++) {
						newArray[i] = new CyneVikPartId(m_hidesParts[i]);
					}
					m_hidesPartIds = newArray;
				}
			}
			return m_hidesPartIds;
		}
	}

	/// <summary>
	/// Destroys the whole game object this asset lives on, not just this component.
	/// </summary>
	public void DestroyAndUnload() {
		if (gameObject != null) {
			Destroy(gameObject);
		}
	}
	
	#endregion
}
