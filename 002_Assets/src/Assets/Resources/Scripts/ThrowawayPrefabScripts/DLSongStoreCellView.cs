/*
 * Song-pack cell view that exposes its name label and thumbnail and registers its label, thumbnail
 * and more-info sprite with the cell's clipping button.
 */
using UnityEngine;

public class DLSongStoreCellView : AbstractCellViewContent
{
	#region Inspector Accessible Members
	public SpriteText m_packNameLabel;
	public ClippableMeshView m_thumbnailImage;
	public PackedSprite m_moreInfo;
	#endregion
	
	#region Properties
	public SpriteText PackNameLabel
	{
		get { return m_packNameLabel; }
	}
	
	public ClippableMeshView ThumbnailImage
	{
		get { return m_thumbnailImage; }
	}
	#endregion
	
	#region ISongCellView Impl
	/// <summary>
	/// Registers each child with the background button so that it is clipped with the cell; a child
	/// left out here is not clipped.
	/// </summary>
	protected override void AddClippableObjectsToCellBkg()
	{
		ContainerClippingUIListButton button = this.CellViewBkg.Button;
		
		button.ChildLabels = new SpriteText[] { m_packNameLabel };
		
		button.ChildClippables = new Clippable[] { m_thumbnailImage };

		button.ChildSprites = new SpriteRoot[] {  m_moreInfo };
	}
	#endregion
}
