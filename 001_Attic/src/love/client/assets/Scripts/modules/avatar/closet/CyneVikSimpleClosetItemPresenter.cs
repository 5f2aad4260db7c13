/*
 * Connects one closet item view to its model. Bind hooks the wear button to WearItem. Go starts a
 * new thumbnail load and shows the texture when it succeeds. Unbind resets the view's texture,
 * releases the loader and unhooks the button.
 */
using System;
using UnityEngine;

public class CyneVikSimpleClosetItemPresenter : MBGenericViewComponentPresenter<CyneVikClosetItemModel, CyneVikClosetItemView>, CyneVikClosetItemPresenter
{
	private TTLoader<Texture2D> m_thumbnailLoader;
	
	public override void Bind()
	{
		this.View.WearButton.Clicked += OnWearButtonClicked;
	}
	
	public override void Go()
	{
		// Releases any earlier loader first, so calling Go again leaves no old load subscribed.
		DestroyThumbnail();
		m_thumbnailLoader = this.Model.CreateThumbnailLoader();
		m_thumbnailLoader.LoadSucceeded += OnThumbnailLoadSucceeded;
		m_thumbnailLoader.LoadObject();
	}
	
	public override void Unbind()
	{
		this.View.Thumbnail.ResetTexture();
		DestroyThumbnail();
		this.View.WearButton.Clicked -= OnWearButtonClicked;
	}
	
	// private functions
	private void OnWearButtonClicked(object sender, EventArgs args)
	{
		this.Model.WearItem();
	}
	
	private void OnThumbnailLoadSucceeded(object sender, EventArgs args)
	{
		this.View.Thumbnail.UITexture = m_thumbnailLoader.LoadedObject;
	}
	
	private void DestroyThumbnail()
	{
		TTLoader<Texture2D> loader = m_thumbnailLoader;
		m_thumbnailLoader = null;
		if (loader != null)
		{
			loader.LoadSucceeded -= OnThumbnailLoadSucceeded;
			loader.DestroyLoadedObject();
		}
	}
}
