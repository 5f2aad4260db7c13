/*
 * Registers the app's services with this loader. Each registration binds the service type given as
 * the first type argument to the implementation created for it, given as the second. Most bindings
 * use FactoryServiceRegistration; AppController alone uses ProxyServiceRegistration, pointing at
 * MainAppPresenter. Some types are bound to themselves, so the concrete class is also the lookup
 * key. The Android implementations are registered unconditionally, while the loading indicator
 * gets a second, Android-specific registration only outside the editor.
 */
using UnityEngine;

public class TWAppServiceLoader : ServiceLoader
{
    #region implemented abstract members of ServiceLoader

    /// <summary>
    /// Each line creates a registration object and hands it to this loader through
    /// SetServiceRegistration; none of the objects is kept here.
    /// </summary>
    protected override void DoSetFactoryServiceRegistrations()
    {
        // The second type argument is the type that gets created.
        // DLAvatarItemDAOServiceRegistration follows the same pattern and receives a
        // DLAvatarItemDAO when configuring the CyneVikItemDAO service.
        new FactoryServiceRegistration<MainAppModel, MainAppModel>().SetServiceRegistration(this);
        // PlaceHistoryModel is the history that NavBarPresenter pops from on a back press.
        new FactoryServiceRegistration<PlaceHistoryModel, InMemPlaceHistoryModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<VolumeModel, DeviceVolumeModel>().SetServiceRegistration(this);
        // AccountModel supplies the UUID that DLAvatarItemPurchaseService sends with each purchase
        // request.
        new FactoryServiceRegistration<AccountModel, TWAccountModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<AccountService, AccountService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<SongMgmtAppModel, SongMgmtAppModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<CurrentLocationModel, TWCurrentLocationModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<RecentLocationsModel, FSRecentLocationsModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<GPSLocationModel, UnityGPSLocationModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<GuessedLocationModel, TWGuessedLocationModel>().SetServiceRegistration(this);
        // MyGoldNotesModel is the model DLPlayerInfoPresenter hands to its gold-notes child
        // presenter in Go.
        new FactoryServiceRegistration<MyGoldNotesModel, TWMyGoldNotesModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<DownloadModel, TWDownloadModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<DownloadService, TWDownloadService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<StoreService, TWStoreService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<StoreModel, TWStoreModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<PaidStoreModel, TWPaidStoreModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<FreeStoreModel, TWFreeStoreModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<HandleModel, TWHandleModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<HandleSelectionModel, TWHandleSelectionModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<CheckHandleModel, TWCheckHandleModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<HandleService, TWHandleService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<CheckHandleService, CheckHandleService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<ViewChartsModel, ViewChartsModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<NetworkAccessModel, TWNetworkAccessModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<PurchaseObserver,LLPurchaseObserver>().SetServiceRegistration(this);
        new FactoryServiceRegistration<LeaderBoardModel, TWLeaderBoardModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<LeaderBoardService, LeaderBoardService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<LeaderBoardSongSelectionModel, LeaderBoardSongSelectionModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<SongCreditsModel, TWSongCreditsModel>().SetServiceRegistration(this);
        // SongSamplePlayerModel resolves to TWSongSamplePlayerModel, the base class that
        // DLMenuMusicModel extends.
        new FactoryServiceRegistration<SongSamplePlayerModel, TWSongSamplePlayerModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<ScoreSubmissionService, ScoreSubmissionService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<SongResultsModel, LLSongResultsModel>().SetServiceRegistration(this);
        // NavBarPresenter and DLWhatAreSilverStarsAlertPresenter call GoToPlace on this
        // AppController service. Unlike the other services, it goes through a proxy registration
        // to MainAppPresenter.
        new ProxyServiceRegistration<AppController,MainAppPresenter>().SetServiceRegistration(this);
        new FactoryServiceRegistration<TransferAccountModel, TWTransferAccountModel>().SetServiceRegistration(this);
        // In the editor, this is the only registration for LoadingIndicatorFacade.
        new FactoryServiceRegistration<LoadingIndicatorFacade, UnityLoadingIndicatorFacade>().SetServiceRegistration(this);
        new FactoryServiceRegistration<ModalAlertModel, ModalAlertSimpleModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<PushNotificationParserService, TWPushNotificationParserService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<DailyBonusPopupModel, DailyBonusPopupModel>().SetServiceRegistration(this);
        new FactoryServiceRegistration<GoldNoteStoreModel, TWGoldNoteStoreModel>().SetServiceRegistration(this);

        // The Android-specific implementations from here down are registered on every platform,
        // the editor included, because nothing here checks the platform.
        new FactoryServiceRegistration<PurchaseService, NativeAndroidPurchaseServiceFacade>().SetServiceRegistration(this);
        new FactoryServiceRegistration<TapjoyFacade, NativeAndroidTapjoyFacade>().SetServiceRegistration(this);
        new FactoryServiceRegistration<VersionService, AndroidVersionService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<EmailService, AndroidEmailService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<LocalyticsFacade, NativeAndroidLocalyticsFacade>().SetServiceRegistration(this);
        new FactoryServiceRegistration<PlayHavenService, AndroidPlayHavenService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<MopubService, AndroidMopubService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<PushNotificationReceiverService, AndroidPushNotificationReceiverService>().SetServiceRegistration(this);
        new FactoryServiceRegistration<FacebookService, AndroidFacebookService>().SetServiceRegistration(this);

        // On a device, LoadingIndicatorFacade is registered a second time, with
        // EtcAndroidLoadingIndicatorFacade, after the registration above.
        if (!Application.isEditor)
        {
            new FactoryServiceRegistration<LoadingIndicatorFacade, EtcAndroidLoadingIndicatorFacade>().SetServiceRegistration(this);
        }
    }

    #endregion
}
