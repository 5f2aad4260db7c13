/// <summary>
/// Cell content for a free song, with inspector-assigned title and artist labels, an album
/// thumbnail, sample play controls and download controls, all exposed through read-only properties.
/// AddClippableObjectsToCellBkg passes these parts to the cell background's
/// ContainerClippingUIListButton: the five labels as child labels, the play, pause, download,
/// delete and progress-bar controls as child controls, and the thumbnail as the only clippable. A
/// part left out of these arrays is not handed to that button.
/// </summary>
public class FreeSongCellView : AbstractCellViewContent {

	public SpriteText m_titleLabel;
	public SpriteText m_artistLabel;
	public ClippableMeshView m_albumThumbnail;
	public SamplePlayControlsView m_samplePlayControls;
	public DownloadControlsView m_downloadControls;
	
	
	public DownloadControlsView DownloadControlsView {
		get {
			return m_downloadControls;
		}
	}
	public SamplePlayControlsView SamplePlayControlsView {
		get {
			return m_samplePlayControls;
		}
	}
	public ClippableMeshView AlbumThumbnail {
		get {
			return m_albumThumbnail;
		}
	}
	
	public SpriteText TitleLabel {
		get {
			return m_titleLabel;
		}
	}
	public SpriteText ArtistLabel {
		get {
			return m_artistLabel;
		}
	}
	
	protected override void AddClippableObjectsToCellBkg() {
		ContainerClippingUIListButton button = CellViewBkg.Button;
		button.ChildLabels = new SpriteText[] { m_artistLabel, m_titleLabel, m_downloadControls.DownloadingLabel, m_downloadControls.QueuedLabel, m_downloadControls.VerifyingLabel };
		button.ChildControls = new AutoSpriteControlBase[] { m_samplePlayControls.PlayButton, m_samplePlayControls.PauseButton, m_downloadControls.DownloadButton, m_downloadControls.DeleteButton, m_downloadControls.DownloadingProgressBar };
		button.ChildClippables = new Clippable[] { m_albumThumbnail };
	}
}
