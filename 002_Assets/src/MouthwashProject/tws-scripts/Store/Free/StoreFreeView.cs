/*
 * Free store subview that exposes the inspector-assigned no-free-songs alert prefab.
 */
using UnityEngine;

public class StoreFreeView : StoreSubviewView {

	public ModalAlertPopupView m_noFreeSongsAlertPrefab;
	public ModalAlertPopupView NoFreeSongsAlertPrefab {
		get {
			return m_noFreeSongsAlertPrefab;
		}
	}
	
}
