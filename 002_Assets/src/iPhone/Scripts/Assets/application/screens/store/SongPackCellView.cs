/*
 * Holds a song pack cell's labels, thumbnail and buy button, exposes them through properties, and
 * hands them to the cell background button so they are clipped along with it.
 */
using UnityEngine;
using NorleRel;

public class SongPackCellView : AbstractCellViewContent
{
    public SpriteText m_packNameLabel = null;
    public SpriteText m_touchForDetailsLabel = null;
    public SpriteText m_songQtyLabel = null;
    public ClippableMeshView m_thumbnailImage = null;
    public SpriteText m_goldNotesQtyLabel = null;
    public UIButton m_buyButton = null;

    /// <summary>
    /// Calls Start on the button at every access before returning it.
    /// </summary>
    public UIButton BuyButton { get { m_buyButton.Start(); return m_buyButton; } }
    public SpriteText PackNameLabel { get { return m_packNameLabel; } }
	public SpriteText SongQtyLabel { get { return m_songQtyLabel; } }
	public ClippableMeshView ThumbnailImage { get { return m_thumbnailImage; } }
	public SpriteText GoldNotesQtyLabel { get { return m_goldNotesQtyLabel; } }

    override protected void AddClippableObjectsToCellBkg()
    {
        ContainerClippingUIListButton b = CellViewBkg.Button;
        // Labels, controls and clippables each go into their own array on the container button; a
        // widget left out here is not passed to the background button.
        b.ChildLabels = new SpriteText[] { m_goldNotesQtyLabel, m_packNameLabel, m_songQtyLabel, m_touchForDetailsLabel };
        b.ChildControls = new AutoSpriteControlBase[] { m_buyButton };
        b.ChildClippables = new Clippable[] { m_thumbnailImage };
    }
}
