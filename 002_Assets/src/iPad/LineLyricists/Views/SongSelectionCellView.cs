/// <summary>
/// Declares a cell factory for song cells, and the song cell view that exposes its labels,
/// thumbnail, star sprite and download controls through properties.
/// </summary>
public class SongSelectionCellFactory : GenericCellViewFactory<SongSelectionCellView> {}

public class SongSelectionCellView : AbstractCellViewContent
{
	// It has a reference to the scripts which display things we've mentioned in the view:
	// All labels, and the album thumbnail

	public SpriteText m_titleLabel;
	public SpriteText m_albumAndTimeLabel;
	public ClippableMeshView m_albumThumbnail;
	public PackedSprite m_starsOf25;
	public SpriteText m_starsQtyLabel;
	public DownloadControlsView m_downloadControls;
	
	public DownloadControlsView DownloadControlsView
	{
		get { return m_downloadControls; }
	}
	public PackedSprite StarsOf25
	{
		get { return m_starsOf25; }
	}
	
	public SpriteText StarsQtyLabel
	{
		get { return m_starsQtyLabel; }
	}

	public ClippableMeshView AlbumThumbnail
	{
		get { return m_albumThumbnail; }
	}
	
	public SpriteText TitleLabel
	{
		get { return m_titleLabel; }
	}

	public SpriteText AlbumAndTimeLabel
	{
		get { return m_albumAndTimeLabel; }
	}

    /// <summary>
    /// Hands every label, sprite, clippable and control of the cell, including the download
    /// controls' parts, to the background button. An element left out of these arrays is not passed
    /// to the button.
    /// </summary>
    protected override void AddClippableObjectsToCellBkg()
    {
    	ContainerClippingUIListButton c = CellViewBkg.Button;
    	
    	c.ChildLabels = new SpriteText[]{m_albumAndTimeLabel, m_titleLabel, m_starsQtyLabel, m_downloadControls.DownloadingLabel, m_downloadControls.QueuedLabel, m_downloadControls.VerifyingLabel};
    	c.ChildSprites = new SpriteRoot[]{m_starsOf25};
    	c.ChildClippables = new Clippable[]{m_albumThumbnail};
    	c.ChildControls = new AutoSpriteControlBase[]{m_downloadControls.DownloadButton, m_downloadControls.DeleteButton, m_downloadControls.DownloadingProgressBar};
    }
}
