using UnityEngine;

/// <summary>
/// Song detail screen for one song. Its model is whatever song GamePlayModel holds, so that song
/// must be set before this screen is entered.
/// </summary>
public class DifficultySelectionPresenter : SongMgmtScreenPresenter<LibrarySongModel, DifficultySelectionView> {
	//subclasses can override this to implement a different scene
	public override Place Place { get { return DifficultySelectionScreen.PLACE; } }

	//There is no explicity main model for this screen.  Therefore, we currently are reusing GamePlayModel.
	public override LibrarySongModel Model {
		get { return ServiceLocator.Get.GetService<GamePlayModel>().Song; }
	}

	public DifficultyLevelPresenter[] m_difficultyLevels;
	public DifficultyLockedPopupPresenter m_lockedPopupPresenter;

	static string LS_HIGH_SCORE = "HSDHighScoresLabel";
	static string LS_STARS = "HSDStarsLabel";

	protected override void ScreenBind() {

		NotificationBus.Get.RegisterListener(LLNotifications.DIFFICULTY_LOCKED_POPUP_OPEN, OnDifficultyLockedPopupOpen);

		m_view.ViewChartsButton.SetValueChangedDelegate(OnViewChartsClicked);

		// I'm calling Reset() on the presenters instead of Unbind() since we will 
		// re-Bind() when Go() is called later.   In DLC, these presenters may
		// get disabled by being collected by an Owner Presenter before Go() is called.
		// Therefore, we might get Go() called without ever getting Unbind() called.
		for (int ctr = 0; ctr < m_difficultyLevels.Length; ctr++) {
			DifficultyLevelPresenter diffLevelPresenter = m_difficultyLevels [ctr];
			diffLevelPresenter.Reset ();
		}
	}

	protected override void ScreenUnbind() {

		m_view.AlbumThumbnail.Presenter.Unbind();

		NotificationBus.Get.RemoveListener(LLNotifications.DIFFICULTY_LOCKED_POPUP_OPEN, OnDifficultyLockedPopupOpen);

		foreach (DifficultyLevelPresenter presenter in m_difficultyLevels) {
			presenter.Unbind();
		}
		
		m_view.ViewChartsButton.SetValueChangedDelegate(null);
	}

	protected override void ScreenGoSetup() {
		LibrarySongModel songModel = this.Model;
		m_view.Bkg.Hide(false);
		m_view.TitleLabel.Text = songModel.Title;
		// Length is floored to whole seconds before formatting. For example, 185.7 becomes 185,
		// shown as "03:05".
		m_view.AlbumAndTimeLabel.Text = songModel.Artist + " - " + ToLengthStr(Mathf.FloorToInt(songModel.Length));
		m_view.HighScoreLabel.Text = LStr.Get(LS_HIGH_SCORE);
		m_view.StarsLabel.Text = LStr.Get(LS_STARS);
	}

	protected override void ScreenGoLoaded() {
		SongModel songModel = this.Model;
		SongThumbnailPresenter thumbnailPresenter = m_view.AlbumThumbnail.Presenter as SongThumbnailPresenter;
		thumbnailPresenter.GoWith(songModel);

		// The presenter at index i shows GetDifficultyLevel(i), so the array order set in the
		// scene decides which level each slot shows.
		for (int diffLevelCtr = 0; diffLevelCtr < m_difficultyLevels.Length; diffLevelCtr++) {
			DifficultyLevelPresenter diffLevelPresenter = m_difficultyLevels [diffLevelCtr];
			// Model is assigned between Reset and Bind so that Bind and Go see this song's level
			// and not a previous one.
			diffLevelPresenter.Reset();
			diffLevelPresenter.Model = songModel.GetDifficultyLevel(diffLevelCtr);
			diffLevelPresenter.Bind();
			diffLevelPresenter.Go ();
		}
	}

	protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_DIFFICULTY_SELECTION; } }

	void OnDifficultyLockedPopupOpen(Notification n) {
		DifficultyLevelModel model = n.Body as DifficultyLevelModel;
		m_lockedPopupPresenter.Open (model);
	}

	/// <summary>
	/// Minutes never roll over into hours. For example, 3725 seconds gives "62:05".
	/// </summary>
	protected string ToLengthStr(int secs) {
		int min = Mathf.FloorToInt(secs / 60);
		int newSecs = secs % 60;
		return S2D(min) + ":" + S2D(newSecs);
	}

	/// <summary>
	/// Pads values below 10 to two digits. Values of 100 and up keep all their digits.
	/// </summary>
	private string S2D(int i) {
		if (i < 10) {
			return "0" + i.ToString();
		} else {
			return i.ToString();
		}
	}
	
	void OnViewChartsClicked(IUIObject o) {
		// The song is stored on ViewChartsModel before navigating, because the charts screen reads
		// it from there.
		ServiceLocator.Get.GetService<ViewChartsModel>().Song = this.Model;
		GoToPlace(ViewChartsScreen.PLACE);
	}
}
