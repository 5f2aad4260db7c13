/*
 * Gives the store presenter its header label and deletes that placement on release.
 */
using UnityEngine;

public class GoldNoteStoreView : SongMgmtScreenViewBase {
	public LLLabelPlacement m_headerLabelPlacement;
	public SpriteText HeaderLabel { get { return m_headerLabelPlacement.ManagedObject; } }

	public override void Release() {
		base.Release();
		m_headerLabelPlacement.Delete();
	}
}
