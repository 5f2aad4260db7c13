/*
 * Holds a credits list cell's title, artist and album thumbnail. It registers them with the cell
 * background's button as that button's child labels and child clippables.
 */
using UnityEngine;

public class SongCreditsSelectionCellView : AbstractCellViewContent
{
    public SpriteText m_titleLabel;
    public SpriteText m_artistLabel;
    public ClippableMeshView m_albumThumbnail;

    public ClippableMeshView AlbumThumbnail { get { return m_albumThumbnail; } }
    public SpriteText TitleLabel { get { return m_titleLabel; } }
    public SpriteText ArtistLabel { get { return m_artistLabel; } }

    protected override void AddClippableObjectsToCellBkg()
    {
        ContainerClippingUIListButton button = CellViewBkg.Button;
        button.ChildLabels = new SpriteText[] {m_artistLabel, m_titleLabel};
        button.ChildClippables = new Clippable[] { m_albumThumbnail };
    }
}
