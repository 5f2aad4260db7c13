/*
 * Drives the song results screen. ScreenGoSetup shows the song thumbnail, title, and artist with
 * difficulty, saves the play result to the song library, and shows the score and stars, keeping
 * the rank boxes hidden. ScreenGoLoaded redraws the score and then shows the region rank buttons,
 * but only if the network check passes. ScreenBind and ScreenUnbind attach and detach the button
 * delegates and a reachability handler, and that handler reloads the model when the network
 * becomes reachable while the model is not loaded. Load failures branch to network handling,
 * handle selection, or the base behaviour.
 */
using System;
using UnityEngine;



public class SongResultsPresenter : SongMgmtScreenPresenter<SongResultsModel, SongResultsView>
{
	private static string LS_SCORE_NEW_PERSONAL_BEST = "ReportNewPersonalBestTitle";
	private static string LS_SCORE_STD_FORMAT = "ReportScoreFormat";

	public SongThumbnailPresenter m_songThumbnailPresenter;
	public SongStarsPresenter m_starsPresenter;
	public RegionRankButtonPresenter m_rankGlobalButtonPresenter;
	public RegionRankButtonPresenter m_rankCountryButtonPresenter;
	public RegionRankButtonPresenter m_rankUSStateOrNonUSCityButtonPresenter;
	public RegionRankButtonPresenter m_rankUSCityButtonPresenter;
	public MultiPlayerComingSoonAlertPresenter m_multiplayerComingSoonPopup;
	
	/// <summary>
	/// Set once in ScreenGoSetup from the save call's result, and read again in ScreenGoLoaded so
	/// the later redraw keeps the same personal-best wording without saving a second time.
	/// </summary>
	private bool m_IsLastScoreSubmissionNewPersonalBest;
	
	public override Place Place { get { return SongResultsScreen.PLACE; } }
	public override SongResultsModel Model { get { return ServiceLocator.Get.GetService<SongResultsModel>(); } }
	
	/// <summary>
	/// Besides the base reset, clears the stars presenter so stars from a previous result are not
	/// carried over.
	/// </summary>
	public override void Reset()
	{
		base.Reset();
		m_starsPresenter.Reset();
	}
	
	protected override int ScreenPanelIndex { get { return (int)ScreenPanelNum.SONG_RESULTS; } }
	
	protected override void ScreenBind()
	{
		m_view.RetryButton.SetValueChangedDelegate(this.OnRetryClicked);
		m_view.BuySongButton.SetValueChangedDelegate(this.OnBuySong);
		m_view.BuyPackButton.SetValueChangedDelegate(this.OnBuyPack);
		m_view.ViewChartsButton.SetValueChangedDelegate(this.OnViewCharts);
		m_starsPresenter.Bind();
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate += OnNetworkAccessUpdate;
	}
	
	protected override void ScreenGoSetup()
	{
		Debug.Log("SongResults Presenter Handle - "+ServiceLocator.Get.GetService<HandleModel>().Handle);
		SongModel song = Model.Song;
		
		m_view.Bkg.Hide(false);
		
		m_songThumbnailPresenter.Reset();
		m_songThumbnailPresenter.Model = Model.Song;
		m_songThumbnailPresenter.Bind();
		m_songThumbnailPresenter.Go();
		
		m_view.TitleLabel.Text = song.Title;
		
		// The difficulty suffix is only added when a difficulty is set, so the label reads either
		// "Artist" or "Artist - Level".
		string difficultyAndArtist = song.Artist;
		if (Model.GamePlayModel.Difficulty != null)
		{
			difficultyAndArtist = difficultyAndArtist + " - " + Model.GamePlayModel.Difficulty.LevelDisplayName;
		}
		m_view.ArtistAndDifficultyLabel.Text = difficultyAndArtist;
		
		// Each setup pass saves the result once, and the returned flag chooses which score wording
		// is shown.
		m_IsLastScoreSubmissionNewPersonalBest = ServiceLocator.Get.GetService<SongLibraryModel>().SaveResult(Model.GamePlayModel);
		m_view.ScoreLabel.Text = FormatScore(Model.Score.Points, m_IsLastScoreSubmissionNewPersonalBest);
		
		m_starsPresenter.DisplayStars(Model.GamePlayModel.Score);
		
		// The rank boxes stay hidden until ScreenGoLoaded calls DisplayRegionRankBoxes.
		HideRegionRankBoxes(true);
	}
	
	
	/// <summary>
	/// For a new best, returns the localized title followed by " - 1234". Otherwise the first "%@"
	/// in the localized format is replaced with the digits, so a format holding "%@" yields the
	/// same text with 1234 in its place.
	/// </summary>
	private string FormatScore(int score, bool newPersonalBest)
	{
		if (newPersonalBest)
		{
			return LStr.Get(LS_SCORE_NEW_PERSONAL_BEST) + " - " + score;
		}
		else
		{
			return TWUtils.ReplaceFirst(LStr.Get(LS_SCORE_STD_FORMAT), "%@", score+"");
		}
	}
	
	
	protected override void ScreenGoLoaded()
	{
		m_view.ScoreLabel.Text = FormatScore(this.Model.Score.Points, m_IsLastScoreSubmissionNewPersonalBest);
		m_songThumbnailPresenter.Go();
		DisplayRegionRankBoxes();
	}
	
	protected override void ScreenUnbind()
	{
		m_view.RetryButton.SetValueChangedDelegate(null);
		m_view.BuySongButton.SetValueChangedDelegate(null);
		m_view.BuyPackButton.SetValueChangedDelegate(null);
		m_view.ViewChartsButton.SetValueChangedDelegate(null);
		m_songThumbnailPresenter.Unbind();
		ServiceLocator.Get.GetService<NetworkAccessModel>().NetworkReachabilityUpdate -= OnNetworkAccessUpdate;
		// Closes the coming-soon popup so it does not stay open once the screen unbinds.
		m_multiplayerComingSoonPopup.Close();
	}
	
	
	/// <summary>
	/// Hides the loading circle first. A network error is then checked before a missing handle, and
	/// any other failure falls to the base handler.
	/// </summary>
	protected override void OnModelLoadFail(object sender, EventArgs args)
	{
		DisplayLoadingCircle(false);
		if (Model.ErrorType == ErrorType.NETWORK)
		{
			OnModelLoadFailNetwork();
		}
		else if (Model.PlayerNeedsHandle)
		{
			GoToPlace(HandleSelectionScreen.PLACE);
		}
		else
		{
			base.OnModelLoadFail(sender, args);
		}
	}
	
	
	/// <summary>
	/// Returns early, leaving all four boxes hidden, when the network check fails. With a state in
	/// the location, the third and fourth buttons show region and city. Without one, the third
	/// shows city and the fourth is hidden.
	/// </summary>
	private void DisplayRegionRankBoxes()
	{
		if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
		{
			return;
		}
		Debug.Log("["+Time.time+"] "+GetType()+"::DisplayRegionRankBoxes");
		
		HideRegionRankBoxes(false);
		
		TWLocationInfo loc = Model.CurrentLocationModel.LocationInfo;
		
		PresentRank(m_rankGlobalButtonPresenter, Model.RankForRegion(RegionType.GLOBAL));
		PresentRank(m_rankCountryButtonPresenter, Model.RankForRegion(RegionType.COUNTRY));
		
		// A null location counts as having no state and takes the city-only branch.
		bool hasState = loc != null && loc.HasState();
		if (hasState)
		{
			PresentRank(m_rankUSStateOrNonUSCityButtonPresenter, Model.RankForRegion(RegionType.REGION));
			PresentRank(m_rankUSCityButtonPresenter, Model.RankForRegion(RegionType.CITY));
		}
		else
		{
			PresentRank(m_rankUSStateOrNonUSCityButtonPresenter, Model.RankForRegion(RegionType.CITY));
			// This button has just been unhidden by HideRegionRankBoxes(false), so it must be
			// hidden again here.
			m_rankUSCityButtonPresenter.Hide(true);
		}
	}
	
	/// <summary>
	/// true hides all four rank buttons and false shows them.
	/// </summary>
	private void HideRegionRankBoxes(bool tf)
	{
		m_rankGlobalButtonPresenter.Hide(tf);
		m_rankCountryButtonPresenter.Hide(tf);
		m_rankUSStateOrNonUSCityButtonPresenter.Hide(tf);
		m_rankUSCityButtonPresenter.Hide(tf);
	}
	
	/// <summary>
	/// Runs the steps in the order reset, model, bind, go. Go deactivates the button's view when
	/// the model is null.
	/// </summary>
	private void PresentRank(RegionRankButtonPresenter p, RegionRankModel model)
	{
		p.Reset();
		p.Model = model;
		p.Bind();
		p.Go();
	}
	
	private void OnRetryClicked(IUIObject obj)
	{
		NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.SONG_RESULTS_RETRY_SONG);
	}
	
	private void OnBuySong(IUIObject obj)
	{
		// Passes the song's URL along with the open-browser notification.
		NotificationBus.Get.Dispatch<LLNotifications>(LLNotifications.OPEN_BROWSER, Model.Song.ArtistAmazonUrl);
	}
	
	private void OnBuyPack(IUIObject obj)
	{
		m_multiplayerComingSoonPopup.Open();
	}
	
	private void OnViewCharts(IUIObject obj)
	{
		// The returned reachability result is ignored, so navigation to the charts happens either
		// way.
		ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability();
		// The song is set on the charts model before navigating, so it is already in place when
		// that screen shows.
		ServiceLocator.Get.GetService<ViewChartsModel>().Song = Model.Song;
		GoToPlace(ViewChartsScreen.PLACE);
	}
	
	/// <summary>
	/// Reloads only when the network is now reachable and the model is not already loaded, so
	/// repeated updates after a successful load do nothing.
	/// </summary>
	private void OnNetworkAccessUpdate(NetworkAccessModel networkAccess, EventArgs args)
	{
		if (networkAccess.IsNetworkReachable && !Model.IsLoaded)
		{
			Model.Reload();
		}
	}
}
