/*
 * Presents one ad inside a list cell. Go asks the AdManagerModel to change the banner, and its
 * AdChanged event leads to DisplayAd, which drops any earlier loader and starts a texture load for
 * the current banner. When the image arrives, it goes onto the cell's mesh and AdImageLoaded is
 * raised. A click hands the banner's URL to the push notification parser.
 */
using UnityEngine;
using System;

public class TWFullCellAdCellPresenter : MBGenericViewComponentPresenter<AdManagerModel, TWFullCellAdCellView>
{
	private TTLoader<Texture2D> m_imageLoader;

	public event EventHandler AdImageLoaded;

	public override void Bind()
	{
		Model.AdChanged += OnAdChanged;
		m_view.Button.SetValueChangedDelegate(OnBannerClick);
	}

	public override void Go()
	{
		Model.ChangeBanner();
	}

	public override void Unbind()
	{
		Model.AdChanged -= OnAdChanged;
		CleanupImageLoader();
		m_view.Button.SetValueChangedDelegate(null);
		m_view.Delete();
	}

	private void DisplayAd()
	{
		// Dropping the old loader first detaches its handler, so an image still loading for a
		// previous banner is ignored when it finishes.
		CleanupImageLoader();
		AdDataModel bannerAd = Model.GetBannerAd();
		if (bannerAd != null)
		{
			m_imageLoader = Model.CreateBannerImageLoader();
			if (m_imageLoader != null)
			{
				m_imageLoader.LoadSucceeded += OnAdImageLoaded;
				m_imageLoader.LoadObject();
			}
		}
	}

	private void OnAdImageLoaded(object sender, TTLoaderEventArgs<Texture2D> args)
	{
		if (m_imageLoader != null)
		{
			args.Loader.LoadSucceeded -= OnAdImageLoaded;
			View.AdContent.UpdateTexture(args.Loader.LoadedObject);
			if (this.AdImageLoaded != null)
			{
				this.AdImageLoaded.Invoke(this, EventArgs.Empty);
			}
		}
		CleanupImageLoader();
	}

	private void CleanupImageLoader()
	{
		if (m_imageLoader != null)
		{
			m_imageLoader.LoadSucceeded -= OnAdImageLoaded;
			m_imageLoader = null;
		}
	}

	private void OnAdChanged(object sender, EventArgs args)
	{
		DisplayAd();
	}

	private void OnBannerClick(IUIObject o)
	{
		AdDataModel bannerAd = Model.GetBannerAd();
		if (bannerAd != null)
		{
			PushNotificationParserService service = ServiceLocator.Get.GetService<PushNotificationParserService>();
			service.Parse(bannerAd.AdUrl);
		}
	}

	private void BannerLoaded(Notification n)
	{
		m_view.AdContent.UpdateTexture(n.Body as Texture2D);
	}
}
