/*
 * Genre cell content: its name label is the only child label given to the background clipping
 * button, and no controls or clippables are set.
 */
using UnityEngine;

public class SongStoreGenreCellView : AbstractCellViewContent {

	public SpriteText m_genreNameLabel;
	
	public SpriteText GenreNameLabel {
		get {
			return m_genreNameLabel;
		}
	}
	
	protected override void AddClippableObjectsToCellBkg() {
		ContainerClippingUIListButton button = CellViewBkg.Button;
		button.ChildLabels = new SpriteText[] { m_genreNameLabel };
	}
	
}
