/*
 * Base presenter for song management screens. Go brings the screen's UI panel in through the menu
 * manager, sets home, back and logo visibility, and runs the subclass setup hook. If the model is
 * a LoadableModel that is not loaded yet, Go shows a loading indicator and waits for the model's
 * load events before GoLoaded. Otherwise it calls GoLoaded at once. GoLoaded chooses the banner
 * placement, runs ScreenGoLoaded and dispatches PLACE_LOADED. Subclasses supply ScreenPanelIndex
 * and the Screen* hooks, and editor override fields can force the logo and banner flags.
 */
using UnityEngine;
using System;

public abstract class SongMgmtScreenPresenter<ModelType,ViewType> : ScreenPresenter<ModelType,ViewType>, ScreenPanelPresenter where ModelType : class, Model
                                                                   where ViewType : class, SongMgmtScreenView
{
    /// <summary>
    /// TRUE or FALSE forces the flag; any other value falls back to the subclass's virtual default,
    /// as GetEffective shows.
    /// </summary>
    public EditorBoolOverride m_overrideDisplaysLogo;
    public EditorBoolOverride m_overrideDisplaysTopBannerAd;
    public EditorBoolOverride m_overrideDisplaysBottomBannerAd;
    public ScreenMenuManager m_menuManager;
    /// <summary>
    /// Opened on a network load failure and closed on Unbind, but only when it is a
    /// ModalAlertPopupPresenter.
    /// </summary>
    public MBPresenter m_loadFailedNoInternetAlertPresenter;
    /// <summary>
    /// Both push-notification popup presenters are optional; a null one means pushes are ignored on
    /// this screen.
    /// </summary>
    public PushNotificationTextOnlyAlertPresenter m_PushNotificationTextOnlyAlertPresenter;
    public PushNotificationFullModelAlertPresenter m_PushNotificationFullModelAlertPresenter;

    private UIPanel m_panel;
    public UIPanel UIPanel
    {
        get
        {
            if ( m_panel == null )
            {
                // The panel is taken from the same GameObject on first access and cached.
                m_panel = GetComponent<UIPanel>();
            }
            return m_panel;
        }
    }

    /// <summary>
    /// Used both as the panel's index and as the index passed to the menu manager's BringInPanel.
    /// </summary>
    protected abstract int ScreenPanelIndex{ get; }

    #region Bind
    public override void Bind()
    {
        // Only loadable models get load success and failure handlers; other models go straight to
        // GoLoaded in Go.
        if ( Model is LoadableModel )
        {
            (Model as LoadableModel).LoadSucceeded += OnModelLoadSuccess;
            (Model as LoadableModel).LoadFailed += OnModelLoadFail;
        }

        ServiceLocator.Get.GetService<PushNotificationsListenerService>().OpenPopupTextOnly += PushNotificationReceivedTextOnly;
        ServiceLocator.Get.GetService<PushNotificationsListenerService>().OpenPopupFullModel += PushNotificationReceivedFullModel;

        ScreenBind();
    }

    public override void Unbind()
    {
        // Back button use during transitions is turned off here and turned on again when a dismiss
        // transition ends.
        ServiceLocator.Get.GetService<MainAppPresenter>().ActiveBackButtonForTransition = false;
        if ( Model is LoadableModel )
        {
            (Model as LoadableModel).LoadSucceeded -= OnModelLoadSuccess;
            (Model as LoadableModel).LoadFailed -= OnModelLoadFail;
        }

        ServiceLocator.Get.GetService<PushNotificationsListenerService>().OpenPopupTextOnly -= PushNotificationReceivedTextOnly;
        ServiceLocator.Get.GetService<PushNotificationsListenerService>().OpenPopupFullModel -= PushNotificationReceivedFullModel;

        // The type test also yields false for null, so an unassigned field is skipped.
        if (m_loadFailedNoInternetAlertPresenter is ModalAlertPopupPresenter)
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Close();
        }

        if ( m_PushNotificationTextOnlyAlertPresenter != null )
        {
            m_PushNotificationTextOnlyAlertPresenter.Close();
        }

        if ( m_PushNotificationFullModelAlertPresenter != null )
        {
            m_PushNotificationFullModelAlertPresenter.Close();
        }

        // The subclass hook runs last, after the shared subscriptions are removed and the popups
        // are closed.
        ScreenUnbind();
    }
    #endregion

    #region Go
    public override void Go()
    {
        // Listen for when we hide panel to do stuff when it is done
        UIPanel.GetTransition( UIPanelManager.SHOW_MODE.DismissBack ).AddTransitionEndDelegate( OnScreenDismissTransitionComplete );
        // Both dismiss directions share one handler, which removes itself from both, so it runs
        // once for each Go.
        UIPanel.GetTransition( UIPanelManager.SHOW_MODE.DismissForward ).AddTransitionEndDelegate( OnScreenDismissTransitionComplete );

        SetupScreen();

        // Only do the loader once if we are a loadable model
        if ( Model is LoadableModel && !((Model as LoadableModel).IsLoaded) )
        {
            // The indicator stays up until GoLoaded or OnModelLoadFail hides it.
            DisplayLoadingCircle(true);
            (Model as LoadableModel).Load();
        }
        else
        {
            GoLoaded();
        }
    }

    public override void Reset()
    {
        base.Reset();
        ScreenReset();
    }

    // Default setup for a screen
    protected virtual void SetupScreen()
    {
        // Set the panel index based on our fields
        UIPanel.index = ScreenPanelIndex;

        // PanelAnimatesIn defaults to true, so false is passed as the second argument unless a
        // subclass overrides it.
        m_menuManager.BringInPanel( ScreenPanelIndex, !PanelAnimatesIn );

        m_view.HomeButton.Hide( !DisplaysHomeButton );

        // The on-screen back button is only ever shown in the editor; on a device it is hidden
        // whatever DisplaysBackButton says.
        if (Application.isEditor)
        {
            m_view.BackButton.Hide(!DisplaysBackButton);
        }
        else
        {
            m_view.BackButton.Hide(true);
        }

        m_view.TopLogo.Hide( !EffectiveDisplaysLogo );

        // We have decided not to do a banner on a song management screen
        if ( !EffectiveDisplayBottomBannerAd && !EffectiveDisplayTopBannerAd )
        {
            // The banner is destroyed as early as setup, before loading; GoLoaded makes the same
            // choice again.
            m_menuManager.DestroyMobupBanner();
        }

        // The subclass setup runs after the shared panel and button setup and before any model
        // loading.
        ScreenGoSetup();

    }

    protected virtual void OnModelLoadSuccess( object sender, EventArgs args )
    {
        GoLoaded();
    }

    protected virtual void OnModelLoadFail( object sender, EventArgs args )
    {
        DisplayLoadingCircle(false);

        LoadableModel model = Model as LoadableModel;
        Debug.Log (GetType().ToString() + "::OnModelLoadFail: errortype=" + model.ErrorType + ", error=" + model.ErrorMessage);
        // Only NETWORK errors open the no-internet alert; by default every other error type is
        // only logged.
        if ( model.ErrorType == ErrorType.NETWORK )
        {
            OnModelLoadFailNetwork();
        }
        else
        {
            OnModelLoadFailNonNetwork();
        }
    }

    protected virtual void OnModelLoadFailNetwork()
    {
        if (m_loadFailedNoInternetAlertPresenter is ModalAlertPopupPresenter)
        {
            (m_loadFailedNoInternetAlertPresenter as ModalAlertPopupPresenter).Open ();
        }
    }

    protected virtual void OnModelLoadFailNonNetwork()
    {
        LoadableModel model = Model as LoadableModel;
        Debug.Log (GetType().ToString() + "::OnModelLoadFailNonNetwork: errortype=" + model.ErrorType + ", error=" + model.ErrorMessage);
    }

    protected void GoLoaded()
    {
        // Hide any loading circle that was present for loading
        DisplayLoadingCircle(false);

        // Bottom takes precedence: if both effective flags are true, for example both overrides
        // set to TRUE, the banner goes to CENTER_BOTTOM.
        if ( EffectiveDisplayBottomBannerAd )
        {
            // shows the bottom banner ad, or re-positions if it already exists
            m_menuManager.ShowMoPubBanner(MopubBannerSize.S_320x50, MopubBannerPos.CENTER_BOTTOM);
        }
        else if ( EffectiveDisplayTopBannerAd )
        {
            // shows the top banner ad, or re-positions if it already exists
            m_menuManager.ShowMoPubBanner(MopubBannerSize.S_320x50, MopubBannerPos.CENTER_TOP);
        }
        else
        {
            //Destroy any mopub banners currently shown (they are not needed on screens that do not have a banner)
            m_menuManager.DestroyMobupBanner();
        }

        // The subclass fills its content before PLACE_LOADED is sent, so listeners see a populated
        // screen.
        ScreenGoLoaded();

        // The notification body is this screen's Place.
        NotificationBus.Get.Dispatch<PlaceNotifications>( PlaceNotifications.PLACE_LOADED, Place );
    }

    protected virtual void OnScreenDismissTransitionComplete( EZTransition transition )
    {
        // Clear out to allow to animate again
        UIPanel.GetTransition( UIPanelManager.SHOW_MODE.DismissBack ).RemoveTransitionEndDelegate( OnScreenDismissTransitionComplete );
        UIPanel.GetTransition( UIPanelManager.SHOW_MODE.DismissForward).RemoveTransitionEndDelegate(OnScreenDismissTransitionComplete);

        // The view is released only once the dismiss animation has finished.
        m_view.Release();
        ServiceLocator.Get.GetService<MainAppPresenter>().ActiveBackButtonForTransition = true;
    }
    #endregion

    #region Helpers
    /// <summary>
    /// A missing loading indicator service logs a warning and returns without showing or hiding
    /// anything.
    /// </summary>
    protected void DisplayLoadingCircle(bool tf)
    {
        LoadingIndicatorFacade loadingIndicatorFacade = ServiceLocator.Get.GetService<LoadingIndicatorFacade>();
        if(loadingIndicatorFacade == null)
        {
            Debug.LogWarning("[" + Time.time + "] " + this.GetType() + "::DisplayLoadingCircle unable to access loading indicator facade");
            return;
        }

        if(tf)
        {
            loadingIndicatorFacade.ShowLoadingIndicator();
        }
        else
        {
            loadingIndicatorFacade.HideLoadingIndicator();
        }
    }

    protected virtual bool PanelAnimatesIn {
        get { return true; }
    }

    protected bool EffectiveDisplaysLogo
    {
        get { return GetEffective( m_overrideDisplaysLogo, DisplaysLogo ); }
    }

    /// <summary>
    /// For example, an override of FALSE returns false even when the default is true; any value
    /// other than TRUE or FALSE returns defaultVal.
    /// </summary>
    protected bool GetEffective(EditorBoolOverride overrideVal, bool defaultVal)
    {
        switch (overrideVal)
        {
            case EditorBoolOverride.TRUE:
            return true;
            case EditorBoolOverride.FALSE:
            return false;
        }
        return defaultVal;
    }

    protected virtual bool DisplaysLogo
    {
        get { return true; }
    }

    protected virtual bool DisplaysBackButton
    {
        get { return true; }
    }

    protected virtual bool DisplaysHomeButton
    {
        get { return true; }
    }

    protected bool EffectiveDisplayTopBannerAd
    {
        get { return GetEffective( m_overrideDisplaysTopBannerAd, DisplayTopBannerAd); }
    }

    protected virtual bool DisplayTopBannerAd
    {
        get { return false; }
    }

    protected virtual int BannerTopMargin
    {
        get { return 0; }
    }

    protected bool EffectiveDisplayBottomBannerAd
    {
        get { return GetEffective( m_overrideDisplaysBottomBannerAd, DisplayBottomBannerAd); }
    }

    protected virtual bool DisplayBottomBannerAd
    {
        get { return false; }
    }

    protected virtual int BannerBottomMargin
    {
        get { return 0; }
    }


    #endregion

    /// <summary>
    /// The message text arrives as the sender; the as-cast gives null if the sender is not a
    /// string.
    /// </summary>
    private void PushNotificationReceivedTextOnly(object sender, EventArgs args) {
        if (m_PushNotificationTextOnlyAlertPresenter != null) {
            var alertMessage = sender as String;
            m_PushNotificationTextOnlyAlertPresenter.SetText(alertMessage);
            m_PushNotificationTextOnlyAlertPresenter.Open();
        }
    }

    private void PushNotificationReceivedFullModel(object sender, EventArgs args) {
        if (m_PushNotificationFullModelAlertPresenter != null) {
            // The push data model arrives as the sender and is null if it is of another type.
            var  model= sender as PushNotificationDataModel;
            m_PushNotificationFullModelAlertPresenter.SetModel(model);
            m_PushNotificationFullModelAlertPresenter.Open();

        }
    }

    /// <summary>
    /// The hooks run at fixed points: ScreenReset after base.Reset, ScreenBind at the end of Bind,
    /// ScreenUnbind at the end of Unbind, ScreenGoSetup at the end of SetupScreen, and
    /// ScreenGoLoaded inside GoLoaded.
    /// </summary>
    protected virtual void ScreenReset() {}
    protected abstract void ScreenGoLoaded();
    protected abstract void ScreenBind();
    protected abstract void ScreenUnbind();
    protected virtual void ScreenGoSetup() {}
}
