using System;
using UnityEngine;

public class DLSongMgmtAppPresenter : SongMgmtAppPresenter
{
    public NavBarPresenter m_navBarPresenter;
    /// <summary>
    /// the avatar presenter must be init-ed manually because its a component
    /// and not within the regular presenter chain that we have
    /// the song app mgmt app presenter (me) will have to do that init
    /// </summary>
    public CyneVikPresenterComponent m_cyneVikPresenter;
    public DLSkyBoxController m_skyBoxController;
    public DLMenuMusicModel m_menuMusicModel;

    public override void Bind()
    {
        base.Bind();

        // Paired with the removal in Unbind.
        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause += OnAppUnpause;

        // Set before Reset and Bind, so both run with the owner already assigned.
        m_navBarPresenter.AppPresenter = this;
        m_navBarPresenter.Reset();
        m_navBarPresenter.Bind();

        GamePlayModel gpModel = ServiceLocator.Get.GetService<GamePlayModel>();
        // Load results drive navigation: success goes to gameplay, failure posts
        // SONG_NOT_FULLY_DOWNLOADED. Unbind removes both handlers.
        gpModel.LoadSucceeded += OnGamePlayModelLoadSuccess;
        gpModel.LoadFailed += OnGamePlayModelLoadFail;
    }

    protected override Place DefaultPlace
    {
        get
        {
            return MainMenuScreen.PLACE;
        }
    }

    public override void Unbind()
    {
        base.Unbind();

        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause -= OnAppUnpause;
        if (m_cyneVikPresenter != null)
        {
            m_cyneVikPresenter.AvatarPresenter.Unbind();
        }
        m_navBarPresenter.Unbind();

        GamePlayModel gpModel = ServiceLocator.Get.GetService<GamePlayModel>();
        gpModel.LoadSucceeded -= OnGamePlayModelLoadSuccess;
        gpModel.LoadFailed -= OnGamePlayModelLoadFail;

        MopubService mopub = ServiceLocator.Get.GetService<MopubService>();
        // The banner is removed only when the service is found.
        if (mopub != null)
        {
            mopub.RemoveBanner();
        }
    }

    public override bool GoToPlace(Place place)
    {
        // Shown here and hidden at the end of GoWithPresentersTo, not in this method.
        DisplayLoadingCircle(true);

        bool converged = base.GoToPlace(place);

        // Loads once; later place changes skip this once IsLoaded is true.
        if (!Model.IsLoaded)
        {
            Model.Load();
        }

        // Runs on every place change, whether or not the model was already loaded.
        ServiceLocator.Get.GetService<DownloadModel>().ResumeDownloadsInProgress();

        return converged;
    }

    protected override void GoWithPresentersTo(Place place)
    {
        // the skybox has tint set when placed in the dance club
        // need to reset it back to default for the main menu UI
        m_skyBoxController.SkyBoxTintColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);

        m_view.ModalAlertView.Presenter.Go();

        DisplayFirstScreen(place);

        DLUIManager.MenuMode();

        if (m_cyneVikPresenter != null)
        {
            CyneVikModel avatarModel = ServiceLocator.Get.GetService<CyneVikModel>();
            // The idle animation is requested before the avatar presenter is inited with the
            // model.
            avatarModel.PlayAnim("idle");
            m_cyneVikPresenter.AvatarPresenter.InitWith(avatarModel,
                                                         ServiceLocator.Get.GetService<LoadingIndicatorFacade>());
        }

        DisplayLoadingCircle(false);

        m_menuMusicModel.InitMusic();
    }
    
    /// <summary>
    /// gameplay model has loaded, go to gameplay
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void OnGamePlayModelLoadSuccess(System.Object sender, System.EventArgs args)
    {
        // go to gameplay
        ServiceLocator.Get.GetService<MainAppPresenter>().GoToPlace(GamePlayScreen.PLACE);
    }
    
    /// <summary>
    /// gameplay model loading failed, so notify that the song is not fully downloaded
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="args"></param>
    private void OnGamePlayModelLoadFail(System.Object sender, System.EventArgs args)
    {
        NotificationBus.Get.Dispatch<SongSelectionNotifications>(SongSelectionNotifications.SONG_NOT_FULLY_DOWNLOADED);        
    }
    
    protected void DisplayFirstScreen(Place place)
    {
        // A null place falls back to the main menu, added to history.
        if ( place == null )
        {
            place = MainMenuScreen.PLACE;
        }
        ChangePlace(place, true);
    }

    public override void Reset()
    {
        base.Reset();
    }

    public void DLMenu_ChangePlace(Place newplace, bool addToPlaceHistory)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::DLMenu_ChangePlace " + newplace +", addtohist=" + addToPlaceHistory);

        ChangePlace(newplace, addToPlaceHistory);
    }
    
    /// <summary>
    /// App unpause handler.  Used for App background detection.
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='args'>
    /// Arguments.
    /// </param>
    void OnAppUnpause(System.Object sender, EventArgs args)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnAppUnpause");

        //when app comes back, need to get more info from server
        if (m_presentersReady)
        {
            MyGoldNotesModel curr = ServiceLocator.Get.GetService<MyGoldNotesModel>();
            if (curr != null)
            {
                curr.StartPolling(true);
            }
            // Redraws only on Android, and only when an avatar presenter is assigned.
            if (Application.platform == RuntimePlatform.Android &&
                m_cyneVikPresenter != null)
            {
                m_cyneVikPresenter.AvatarPresenter.Redraw();
            }
        }
    }
}
