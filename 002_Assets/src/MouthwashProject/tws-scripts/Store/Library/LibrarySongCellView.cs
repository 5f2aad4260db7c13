/*
 * Library cell content with title and artist labels, an album thumbnail and download controls,
 * exposed through getters. AddClippableObjectsToCellBkg gives the background's clipping button the
 * labels, the download status labels, the download, delete and progress-bar controls, and the
 * thumbnail. Unlike the free cell, it has no sample play buttons.
 */
using UnityEngine;

public class LibrarySongCellView : AbstractCellViewContent {

	public SpriteText m_titleLabel;
	public SpriteText m_artistLabel;
	public ClippableMeshView m_albumThumbnail;
	public DownloadControlsView m_downloadControlsView;
	
	public DownloadControlsView DownloadControlsView {
		get {
			return m_downloadControlsView;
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
		button.ChildLabels = new SpriteText[] { m_artistLabel, m_titleLabel, m_downloadControlsView.DownloadingLabel, m_downloadControlsView.QueuedLabel, m_downloadControlsView.VerifyingLabel };
		button.ChildControls = new AutoSpriteControlBase[] { m_downloadControlsView.DownloadButton, m_downloadControlsView.DeleteButton, m_downloadControlsView.DownloadingProgressBar };
		button.ChildClippables = new Clippable[] { m_albumThumbnail };
	}
}
