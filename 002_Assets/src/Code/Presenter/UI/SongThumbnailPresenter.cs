using UnityEngine;

// Shows a song's album thumbnail on its ClippableMeshView.
public class SongThumbnailPresenter : MBGenericViewComponentPresenter<SongModel, ClippableMeshView>
{
	private TTLoader<Texture2D> m_loader;

	public override void Bind()
	{
	}

	public override void Go()
	{
		Unbind();
		m_loader = Model.CreateThumbnailLoader();
		if (m_loader != null)
		{
			m_loader.LoadSucceeded += OnThumbnailLoaded;
			m_loader.LoadObject();
		}
	}

	public override void Unbind()
	{
		if (m_loader != null)
		{
			m_loader.LoadSucceeded -= OnThumbnailLoaded;
			m_loader = null;
		}
	}

	private void OnThumbnailLoaded(object sender, TTLoaderEventArgs<Texture2D> args)
	{
		View.UpdateTexture(args.Loader.LoadedObject);
	}
}
