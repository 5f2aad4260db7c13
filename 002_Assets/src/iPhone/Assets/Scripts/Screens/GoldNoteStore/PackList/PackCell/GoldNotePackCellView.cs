/*
 * Pack cell content with quantity, message and price labels. All three are handed to the
 * background button as child labels so they are clipped with it.
 */
using UnityEngine;

public class GoldNotePackCellView : AbstractCellViewContent {
	public SpriteText m_goldNotesQtyLabel;
	public SpriteText m_messageLabel;
	public SpriteText m_priceLabel;
	
	public SpriteText GoldNoteQtyLabel { get { return m_goldNotesQtyLabel; } }
	public SpriteText MessageLabel { get { return m_messageLabel; } }
	public SpriteText PriceLabel { get { return m_priceLabel; } }

	override protected void AddClippableObjectsToCellBkg() {
		ContainerClippingUIListButton cellBkg = CellViewBkg.Button;
		cellBkg.ChildLabels = new SpriteText[] { m_goldNotesQtyLabel, 
			m_messageLabel, m_priceLabel };
	}	
}
