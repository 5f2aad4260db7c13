using UnityEngine;

public class SongThumbnailPresenter : MBGenericViewComponentPresenter<SongModel, ClippableMeshView>
{
	private TTLoader<Texture2D> m_thumbnailLoader;

	public override void Bind()
	{
	}

	public override void Go()
	{
		DestroyThumbnail();
		m_thumbnailLoader = Model.CreateThumbnailLoader();
		m_thumbnailLoader.LoadSucceeded += OnThumbnailLoadSucceeded;
		m_thumbnailLoader.LoadObject();
	}

	public override void Unbind()
	{
		View.UpdateTexture(null);
		DestroyThumbnail();
	}

	private void OnThumbnailLoadSucceeded(object sender, TTLoaderEventArgs<Texture2D> args)
	{
		View.UpdateTexture(m_thumbnailLoader.LoadedObject);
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
