/*
 * Top-level presenter of the song management scene, starting at the main menu place. It turns
 * home, back, device button and open-browser notifications into navigation. It also plays song
 * samples through m_audioSource whenever the sample player model changes state. Bind registers the
 * bus listeners and the PlayStateUpdated handler. Unbind removes them, unloads the sample player
 * and cancels downloads in progress. Back navigation pops PlaceHistoryModel entries until one
 * differs from the current place.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class SongMgmtAppPresenter : ScenePresenter<SongMgmtAppModel, SongMgmtAppView>
{
    /// <summary>
    /// Audio source used for every sample; its clip field is also how the code tells which sample
    /// is loaded.
    /// </summary>
    public AudioSource m_audioSource;

    public static string ID = "song_mgmt";

    override protected Place DefaultPlace
    {
        get { return MainMenuScreen.PLACE; }
    }
    override public string Id
    {
        get { return ID; }
    }

    override public SongMgmtAppModel Model
    {
        // The model comes from the service locator, so this presenter shares it rather than owning
        // it.
        get { return ServiceLocator.Get.GetService<SongMgmtAppModel>(); }
    }

    override public void Reset()
    {
        base.Reset();
        m_view.ModalAlertView.Presenter.Reset();
    }

    public override void Bind()
    {
        m_view.ModalAlertView.Presenter.Bind();

        NotificationBus bus = NotificationBus.Get;
        bus.RegisterListener<LLNotifications>( LLNotifications.HOME_BUTTON, OnHomeButtonClicked );
        bus.RegisterListener<LLNotifications>( LLNotifications.BACK_BUTTON, OnBackButtonClicked );
        bus.RegisterListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnDeviceBackButtonClicked );
        bus.RegisterListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_MENU_DOWN, OnDeviceMenuButtonClicked );
        bus.RegisterListener<LLNotifications>( LLNotifications.OPEN_BROWSER, OnOpenBrowser );

        SongSamplePlayerModel player = ServiceLocator.Get.GetService<SongSamplePlayerModel>();
        // The sample player service may be absent; Unbind makes the same null check before
        // unsubscribing.
        if ( player != null )
        {
            player.PlayStateUpdated += OnSamplePlayState;
        }
    }

    public override void Unbind()
    {
        base.Unbind();
        m_view.ModalAlertView.Presenter.Unbind();

        NotificationBus bus = NotificationBus.Get;
        bus.RemoveListener<LLNotifications>( LLNotifications.HOME_BUTTON, OnHomeButtonClicked );
        bus.RemoveListener<LLNotifications>( LLNotifications.BACK_BUTTON, OnBackButtonClicked );
        bus.RemoveListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_BACK_DOWN, OnDeviceBackButtonClicked );
        bus.RemoveListener<LLNotifications>( LLNotifications.DEVICE_BUTTON_MENU_DOWN, OnDeviceMenuButtonClicked );
        bus.RemoveListener<LLNotifications>( LLNotifications.OPEN_BROWSER, OnOpenBrowser );

        SongSamplePlayerModel player = ServiceLocator.Get.GetService<SongSamplePlayerModel>();
        if ( player != null )
        {
            player.PlayStateUpdated -= OnSamplePlayState;
            // The sample player is unloaded as well as unsubscribed when the scene presenter
            // unbinds.
            player.Unload();
        }

        ServiceLocator.Get.GetService<DownloadModel>().CancelDownloadsInProgress();
    }

    private void OnHomeButtonClicked( Notification n )
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace( MainMenuScreen.PLACE );
    }

    private void OnDeviceBackButtonClicked( Notification n )
    {
        bool handled = false;
        if ( m_activePresenter != null )
        {
            // The direct cast throws InvalidCastException if the modal view's presenter is not a
            // ModalAlertPresenter.
            ModalAlertPresenter modalPresenter = (ModalAlertPresenter)m_view.ModalAlertView.Presenter;
            // An active popup counts as handled, so neither quitting nor back navigation happens
            // for this press.
            if ( modalPresenter.AnyActive() )
            {
                Debug.Log( "[" + Time.time + "] " + this.GetType() + " device back button clicked when showing a popup.  Closing the popup." );
                handled = true;
            }
        }
        if (!handled)
        {
            // Back from the main menu quits the application; from any other place it behaves like
            // the on-screen back button.
            if (m_activePresenter != null && m_activePresenter.Place.Equals (MainMenuScreen.PLACE)) {
                Debug.Log ("[" + Time.time + "] " + this.GetType () + " device back button clicked from main menu, quitting app...");
                Application.Quit ();
            } else {
                OnBackButtonClicked (n);
            }
        }
    }

    private void OnDeviceMenuButtonClicked( Notification n )
    {
        ServiceLocator.Get.GetService<AppController>().GoToPlace( MainMenuScreen.PLACE );
    }

    private void OnOpenBrowser( Notification n )
    {
        // The notification body must be a string; any other body type makes the cast throw.
        Application.OpenURL( (string)n.Body );
    }

    /// <summary>
    /// Pops history until it finds a place different from the active presenter's place. For
    /// example, with the active place B and pops yielding B then A, B is discarded and A is shown.
    /// An empty history leaves lastPlace null and nothing changes.
    /// </summary>
    private void OnBackButtonClicked( Notification n )
    {
        Place lastPlace = null;
        // Locking on this instance serializes concurrent back handling on the same presenter.
        lock (this)
        {
            PlaceHistoryModel hist = ServiceLocator.Get.GetService<PlaceHistoryModel>();
            while ((lastPlace = hist.PopPlace()) != null)
            {
                if (m_activePresenter != null && m_activePresenter.Place.Equals(lastPlace))
                {
                }
                else
                {
                    break;
                }
            }
        }

        if ( lastPlace != null )
        {
            ChangePlace( lastPlace, false );
        }
    }

    protected void DisplayLoadingCircle( bool tf )
    {
        // A missing loading indicator service only logs a warning; nothing is shown or hidden.
        LoadingIndicatorFacade loadingIndicatorFacade = ServiceLocator.Get.GetService<LoadingIndicatorFacade>();
        if (loadingIndicatorFacade == null)
        {
			Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "::DisplayLoadingCircle failed to load loading indicator facade");
            return;
        }

        if (tf)
        {
            loadingIndicatorFacade.ShowLoadingIndicator();
        }
        else
        {
            loadingIndicatorFacade.HideLoadingIndicator();
        }
    }

    private void OnSamplePlayState( object sender, SongSamplePlayStateUpdatedEventArgs args )
    {
        SongSamplePlayerModel model = ServiceLocator.Get.GetService<SongSamplePlayerModel>();
        // The state is read from the service model, not from args; only the song id is taken from
        // args.
        if ( model.PlayState == SongSamplePlayState.PLAYING )
        {
            // A new playback coroutine starts only when the model's clip differs from the one
            // loaded, so repeated PLAYING updates for the same clip do not restart it.
            if ( m_audioSource.clip != model.SongAudio )
            {
                StartCoroutine( PlayClipAndNotifyStop(args.Song.Id, model.SongAudio) );
            }
        }
        else if ( model.PlayState == SongSamplePlayState.PAUSED )
        {
            m_audioSource.Pause();
        }
        else if ( model.PlayState == SongSamplePlayState.STOPPED )
        {
            m_audioSource.Stop();
            // Clearing the clip lets a later PLAYING update for the same sample start playback
            // again.
            m_audioSource.clip = null;
        }
    }

    private IEnumerator PlayClipAndNotifyStop( string songId, AudioClip clip )
    {
        m_audioSource.clip = clip;
        m_audioSource.loop = false;
        m_audioSource.Play();

        // Polls once per frame until the audio source reports that it is no longer playing.
        while( m_audioSource.isPlaying )
        {
            yield return new WaitForEndOfFrame();
        }

        // The clip is cleared only if no other sample has replaced it meanwhile.
        if ( m_audioSource.clip == clip )
        {
            m_audioSource.clip = null;
        }

        SongSamplePlayerModel player = ServiceLocator.Get.GetService< SongSamplePlayerModel >();
        // Tells the model the sample stopped only if that same song is still marked as playing, so
        // a newer sample's state is left alone.
        if ( player.Song != null &&
             player.Song.Id == songId &&
             player.PlayState == SongSamplePlayState.PLAYING )
        {
            player.StopSongSample();
        }
    }
}
