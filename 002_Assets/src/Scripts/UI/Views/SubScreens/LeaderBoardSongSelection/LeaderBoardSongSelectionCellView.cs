/// <summary>
/// Cell content holding the title and artist labels and the album thumbnail. It registers them with
/// the cell background button as child labels and clippables so they clip along with it.
/// </summary>
public class LeaderBoardSongSelectionCellView : AbstractCellViewContent
{
    public SpriteText m_titleLabel;
    public SpriteText m_artistNameLabel;
    public ClippableMeshView m_albumThumbnail;
    
    public ClippableMeshView AlbumThumbnail { get { return m_albumThumbnail; } }
    public SpriteText TitleLabel { get { return m_titleLabel; } }
    public SpriteText ArtistNameLabel { get { return m_artistNameLabel; } }
    
    protected override void
    AddClippableObjectsToCellBkg()
    {
        ContainerClippingUIListButton button = CellViewBkg.Button;
        button.ChildLabels     = new SpriteText[] { m_artistNameLabel, m_titleLabel };
        button.ChildClippables = new Clippable[]  { m_albumThumbnail };
    }
}
