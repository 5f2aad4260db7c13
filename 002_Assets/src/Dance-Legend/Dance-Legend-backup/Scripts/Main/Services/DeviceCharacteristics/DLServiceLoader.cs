/*
 * Registers the app's service implementations with the service locator, after the base loader's
 * registrations. Factory registrations bind a service type to a concrete class, and proxy
 * registrations expose an already registered service under a second type. The localization
 * registration reads string files from two resource paths. The method also passes keys to the
 * native Android Tapjoy, Localytics, MoPub and Facebook wrappers.
 */
using UnityEngine;

public partial class DLServiceLoader : TWAppServiceLoader
{
	#region overrides
	protected override void DoSetFactoryServiceRegistrations()
	{	
		base.DoSetFactoryServiceRegistrations();
		new FactoryServiceRegistration<MySilverStarsModel, TWMySilverStarsModel>()
			.SetServiceRegistration(this);
		new FactoryServiceRegistration<GamePlayModel, DLAppGamePlayModelImpl>()
			.SetServiceRegistration(this);

		// DLAppGamePlayModel is proxied to the GamePlayModel registration just above, which is
		// bound to DLAppGamePlayModelImpl.
		new ProxyServiceRegistration<DLAppGamePlayModel, GamePlayModel>()
			.SetServiceRegistration(this);
		
		new FactoryServiceRegistration<SongDataParserFactory, DLSongDataParserFactory>()
			.SetServiceRegistration(this);
		new FactoryServiceRegistration<SongGamePlayDataFormat, DLSongGamePlayDataFormat>()
			.SetServiceRegistration(this);
				
		// String files are read from both the shared path and the app-specific path.
		new StringFilesLocalizationServiceRegistration()
			.SetStringFileResourcePaths(new string[]
			{
				"Localization/Strings",
				"DL/Localization/Strings"
			})
			.SetServiceRegistration(this);

		new FactoryServiceRegistration<AdManager, DLAdManager>()
			.SetServiceRegistration(this);
		new FactoryServiceRegistration<MySilverStarsModel, TWMySilverStarsModel>()
			.SetServiceRegistration(this);
		new FactoryServiceRegistration<AdManagerModel, TWAdManagerModel>()
			.SetServiceRegistration(this);

		new DeviceProductInfoServiceRegistration()
			.SetProductName(new string[] { "Dance Legend" })
			.SetServiceRegistration(this);
	
		new FactoryServiceRegistration<DLAvatarClosetModel, DLAvatarClosetModel>()
			.SetServiceRegistration(this);
			
		// CyneVikClosetModel is proxied to the DLAvatarClosetModel registered just before it,
		// which is the type the push listener and ad manager request by that interface name.
		new ProxyServiceRegistration<CyneVikClosetModel, DLAvatarClosetModel>()
			.SetServiceRegistration(this);

		RegisterAvatarModel();
		
		new FactoryServiceRegistration<PushNotificationsListenerService, DLPushNotificationsListenerService>()
			.SetServiceRegistration(this);
				
		NativeAndroidTapjoyFacade.SetTapJoyKeys ("YOUR_TAPJOY_APP_ID", "YOUR_TAPJOY_SECRET_KEY");
		NativeAndroidLocalyticsFacade.SetLocalyticsKey ("YOUR_LOCALYTICS_APP_KEY");
        AndroidMopubService.SetAPID ("YOUR_MOPUB_INTERSTITIAL_AD_UNIT_ID");
        AndroidMopubService.SetAPIDBanner ("YOUR_MOPUB_BANNER_AD_UNIT_ID");
        AndroidFacebookService.SetAPIDNKey ("YOUR_FACEBOOK_APP_ID", "YOUR_FACEBOOK_APP_SECRET");
	}
	#endregion
}
