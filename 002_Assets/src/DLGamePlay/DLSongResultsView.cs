/*
 * Song results view. It exposes labels, buttons, album thumbnail and background through properties
 * over placements, and serves as the stars view by hiding stars past a count. Release deletes
 * every placement it holds after the base release.
 */
using UnityEngine;

public class DLSongResultsView : SongMgmtScreenViewBase, SongStarsView {
	
	public LLLabelPlacement m_titleLabel;
	public LLLabelPlacement m_artistAndDifficultyLabel;
	public LLLabelPlacement m_scoreLabel;
	
	public ClippableMeshView m_albumThumbnail;
	
	public LLButtonPlacement m_buySongButton;
	public LLButtonPlacement m_buyPackButton;
	
	public LLButtonPlacement m_retryButton;
	
	public LLButtonPlacement m_viewChartsButton;
	
	public LLButtonPlacement m_facebookButton;
	
	public LLSpritePlacement m_bkg;
	
	public PackedSprite Bkg {
		get {
			return m_bkg.ManagedObject;
		}
	}
	
	public GoldStarViewPlacement[] m_stars;
	
	/// <summary>
	/// Star i is hidden when i &gt;= n. With five stars and n = 3, stars 0 to 2 show and stars 3
	/// and 4 hide. An n of zero or less hides all stars, and an n at or above the array length
	/// shows all.
	/// </summary>
	public void ShowStars(int n) {
		for (int i = 0; i < m_stars.Length; i++) {
			m_stars[i].ManagedObject.Hide(i >= n);
		}
	}
	
	public virtual SpriteText ScoreLabel {
		get {
			return m_scoreLabel.ManagedObject;
		}
	}
	
	public UIButton BuySongButton {
		get {
			return m_buySongButton.ManagedObject;
		}
	}
	
	public UIButton BuyPackButton {
		get {
			return m_buyPackButton.ManagedObject;
		}
	}
	
	public UIButton ViewChartsButton {
		get {
			return m_viewChartsButton.ManagedObject;
		}
	}
	
	public UIButton RetryButton {
		get {
			return m_retryButton.ManagedObject;
		}
	}
	
	public UIButton FacebookButton {
		get {
			return m_facebookButton.ManagedObject;
		}
	}
	
	public ClippableMeshView AlbumThumbnail {
		get {
			return m_albumThumbnail;
		}
	}

	public virtual SpriteText TitleLabel {
		get {
			return m_titleLabel.ManagedObject;
		}
	}
	
	public virtual SpriteText ArtistAndDifficultyLabel {
		get {
			return m_artistAndDifficultyLabel.ManagedObject;
		}
	}
	
	public override void Release() {
		base.Release();
		m_titleLabel.Delete();
		m_artistAndDifficultyLabel.Delete();
		m_scoreLabel.Delete();
		m_buySongButton.Delete();
		m_buyPackButton.Delete();
		m_retryButton.Delete();
		m_viewChartsButton.Delete();
		m_facebookButton.Delete();
		m_bkg.Delete();
		foreach(GoldStarViewPlacement star in m_stars) {
			star.Delete();
		}
	}
}
