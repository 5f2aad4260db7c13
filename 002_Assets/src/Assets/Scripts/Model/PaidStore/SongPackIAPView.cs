/*
 * Exposes the buy button held by a placement and deletes it on Release.
 */
using UnityEngine;

public class SongPackIAPView : MBView {
	
	public PackDetailsBuyButtonPlacement m_buyButton;
	
	public SongPackIAPView ()
	{
		;
	}

	public PackDetailsBuyButton buyButton {
		get { return m_buyButton.ManagedObject; }
	}
	
	public override void Release()
	{
		m_buyButton.Delete();
	}
}
