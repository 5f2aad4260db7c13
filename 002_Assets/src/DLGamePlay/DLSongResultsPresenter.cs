/*
 * Presents the song results screen. ScreenBind wires the retry, buy, charts and share buttons and
 * subscribes to network-reachability and post-success events, which ScreenUnbind removes again.
 * ScreenGoSetup fills in title, artist, score and stars right away with the rank boxes hidden.
 * ScreenGoLoaded then refreshes the score and shows the regional ranks. Buttons that need the
 * network check reachability first, and a reachability change reloads a model that has not loaded.
 */
using System;
using UnityEngine;

public class DLSongResultsPresenter : SongMgmtScreenPresenter<SongResultsModel, DLSongResultsView> {
	public SongThumbnailPresenter m_songThumbnailPresenter;
	public SongStarsPresenter m_starsPresenter;
	
	public RegionRankButtonPresenter m_rankGlobalButtonPresenter;
	public RegionRankButtonPresenter m_rankCountryButtonPresenter;
	public RegionRankButtonPresenter m_rankUSStateOrNonUSCityButtonPresenter;
	public RegionRankButtonPresenter m_rankUSCityButtonPresenter;
	
	private bool m_IsLastScoreSubmissionNewPersonalBest;
	
	private static string LS_SCORE_NEW_PERSONAL_BEST = "ReportNewPersonalBestTitle";
	private static string LS_SCORE_STD_FORMAT = "ReportScoreFormat";
	
	override public Place Place { 
		get { return SongResultsScreen.PLACE; }
	}
	
	/// <summary>
	/// Looked up from the service locator on every access rather than cached.
	/// </summary>
	override public SongResultsModel Model {
		get { return ServiceLocator.Get.GetService<SongResultsModel>(); }
	}
	
	override public void Reset() {
		base.Reset();
		m_starsPresenter.Reset();
	}
	
	override protected int ScreenPanelIndex {
		get { return ScreenMenuManager.PANEL_SONG_RESULTS; }
	}
	
	override protected void ScreenBind() {
		m_view.RetryButton.SetValueChangedDelegate(OnRetryClicked);
		
		m_view.BuySongButton.SetValueChangedDelegate(OnBuySong);
		m_view.BuyPackButton.SetValueChangedDelegate(OnBuyPack);
		m_view.ViewChartsButton.SetValueChangedDelegate(OnViewCharts);
		m_view.FacebookButton.SetValueChangedDelegate(OnFacebookButtonClicked);

		m_starsPresenter.Bind();
		
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;
		ServiceLocator.Get.GetService<FacebookService>().FacebookPostSuccess += LogFacebookPost;		
	}
	
	override protected void ScreenGoSetup() {
		SongModel song = Model.Song;
		
		m_view.Bkg.Hide(false);
	
		m_songThumbnailPresenter.Reset();
		m_songThumbnailPresenter.Model = Model.Song;
		m_songThumbnailPresenter.Bind();
		m_songThumbnailPresenter.Go();
		
		m_view.TitleLabel.Text = song.Title;
		
		m_view.ArtistAndDifficultyLabel.Text = song.Artist;
		
		m_view.ScoreLabel.Text = FormatScore(Model.Score.Points, Model.isNewPersonalBest);
		m_starsPresenter.DisplayStars(Model.GamePlayModel.Score);
		
		// The rank boxes stay hidden until ScreenGoLoaded shows them.
		HideRegionRankBoxes(true);
		
		m_view.RetryButton.Text = "Retry";
		m_view.BuySongButton.Text = "Buy Song";
		m_view.BuyPackButton.Text = "Buy Pack";
		m_view.ViewChartsButton.Text = "High Scores";
	}
	
	/// <summary>
	/// A new best gives the localized title, a dash and the raw score, for example title + " -
	/// 1200". Otherwise the score replaces the first %@ in the localized format string.
	/// </summary>
	private string FormatScore(int score, bool newPersonalBest) {
		if (newPersonalBest) {
			return LStr.Get(LS_SCORE_NEW_PERSONAL_BEST) + " - " + score;
		}
		
		return TWUtils.ReplaceFirst(LStr.Get(LS_SCORE_STD_FORMAT), "%@", score.ToString());
	}
	
	override protected void ScreenGoLoaded() {
		m_view.ScoreLabel.Text = FormatScore(Model.Score.Points, Model.isNewPersonalBest);
		m_songThumbnailPresenter.Go();
		DisplayRegionRankBoxes();
	}
	
	override protected void ScreenUnbind() {
		m_view.RetryButton.SetValueChangedDelegate(null);
		m_view.BuySongButton.SetValueChangedDelegate(null);
		m_view.BuyPackButton.SetValueChangedDelegate(null);
		m_view.ViewChartsButton.SetValueChangedDelegate(null);
		m_view.FacebookButton.SetValueChangedDelegate(null);
		
		m_songThumbnailPresenter.Unbind();
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;
		ServiceLocator.Get.GetService<FacebookService>().FacebookPostSuccess -= LogFacebookPost;		
	}	
	
	/// <summary>
	/// Clears the loading circle, then picks one recovery path. A network error goes to the network
	/// handler, a player without a handle is sent to handle selection, and anything else falls back
	/// to the base behavior.
	/// </summary>
	override protected void OnModelLoadFail(object sender, EventArgs args) {
		DisplayLoadingCircle(false);
		
		if (Model.ErrorType == ErrorType.NETWORK_ACCESS) {
			OnModelLoadFailNetwork();
		} else if (Model.PlayerNeedsHandle) {
			GoToPlace(HandleSelectionScreen.PLACE);
		} else {
			base.OnModelLoadFail(sender, args);
		}
	}
	
	/// <summary>
	/// Global and country ranks are presented in every case. With state info, the third box shows
	/// the region rank and the fourth shows the city rank. With no location info or no state, the
	/// third box shows the city rank and the fourth is hidden.
	/// </summary>
	private void DisplayRegionRankBoxes() {
		HideRegionRankBoxes(false);
		
		TWLocationInfo info = Model.CurrentLocationModel.LocationInfo;
		
		PresentRank(m_rankGlobalButtonPresenter, Model.RankForRegion(RegionType.GLOBAL));
		PresentRank(m_rankCountryButtonPresenter, Model.RankForRegion(RegionType.COUNTRY));
		
		bool hasState = info != null && info.HasState();
		if (hasState) {
			PresentRank(m_rankUSStateOrNonUSCityButtonPresenter, Model.RankForRegion(RegionType.REGION));
			PresentRank(m_rankUSCityButtonPresenter, Model.RankForRegion(RegionType.CITY));
		} else {
			PresentRank(m_rankUSStateOrNonUSCityButtonPresenter, Model.RankForRegion(RegionType.CITY));
			m_rankUSCityButtonPresenter.Hide(true);
		}
	}
	
	private void HideRegionRankBoxes(bool tf) {
		m_rankGlobalButtonPresenter.Hide(tf);
		m_rankCountryButtonPresenter.Hide(tf);
		m_rankUSStateOrNonUSCityButtonPresenter.Hide(tf);
		m_rankUSCityButtonPresenter.Hide(tf);
	}
	
	/// <summary>
	/// Runs reset, model assignment, Bind and Go in that order, the same order used for the
	/// thumbnail presenter.
	/// </summary>
	private void PresentRank(RegionRankButtonPresenter p, RegionRankModel model) {
		p.Reset();
		p.Model = model;
		p.Bind();
		p.Go();
	}
	
	private void OnRetryClicked(IUIObject obj) {
		Model.RetrySong();
	}
	
	private void OnBuySong(IUIObject obj) {
		if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) {
			// The no-internet alert opens only when it is a modal popup presenter. Either way, the
			// purchase link is not opened while offline.
			if (m_loadFailedNoInternetAlertPresenter is ModalAlertPopupPresenter) {
				(m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
			}
			return;
		}
		
		NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.OPEN_BROWSER, Model.Song.ArtistAmazonUrl);
	}
	
	private void OnBuyPack(IUIObject obj) {
		if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) {
			if (m_loadFailedNoInternetAlertPresenter is ModalAlertPopupPresenter) {
				(m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
			}
			return;
		}
		
		GoToPlace(StoreScreen.PLACE);
	}

	private void OnViewCharts(IUIObject obj) {
		if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability()) {
			if (m_loadFailedNoInternetAlertPresenter is ModalAlertPopupPresenter) {
				(m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open();
			}
			return;
		}
		
		ServiceLocator.Get.GetService<LeaderBoardModel>().Song = Model.Song;
		// Charts open for this song with a difficulty model built from zeros and false.
		ServiceLocator.Get.GetService<LeaderBoardModel>().DifficultyLevel = new DifficultyLevelModel(0, false, 0, 0);
		
		GoToPlace(LeaderBoardScreen.PLACE);
	}
	
	private void OnFacebookButtonClicked(IUIObject obj) {
		// The score is formatted with thousands separators, so 12345 appears as 12,345.
		string msg = "I just tore it up in DANCE LEGEND with " + Model.Score.Points.ToString("#,##0") + " points on song \"";
		msg += Model.Song.Title + "\" by " + Model.Song.Artist + "!";
		msg += " See if you can beat me.";
		ServiceLocator.Get.GetService<FacebookService>().PostMessageWithLinkAndImage(msg, "http://games.example/dance-legend", "DANCE LEGEND", "http://i.imgur.com/RDYnz.jpg");		
	}
	
	/// <summary>
	/// Reloads only when the network is reachable and the model is still not loaded, so a loaded
	/// screen is not fetched again.
	/// </summary>
	private void OnNetworkAccessUpdate(NetworkAccessModel networkAccess, EventArgs args) {
		if (networkAccess.IsNetworkReachable && !Model.IsLoaded)
			Model.Reload();
	}
	
	/// <summary>
	/// Tags an analytics event when a share post succeeds.
	/// </summary>
	private void LogFacebookPost(object sender, EventArgs args) {
		ServiceLocator.Get.GetService<LocalyticsFacade>().TagEvent("post score to fb");
	}
}
