/*
 * Loads the song library by coroutine and fails with the library's error type and message if it
 * reports an error. It then loads the ad manager only if that is not already loaded, and reports
 * success. Both services are fetched from the service locator on first use and cached.
 */
using System.Collections;

public class SongSelectionModel : AbstractCoLoadableModel
{
	protected override IEnumerator DoLoadCoroutine()
	{
		SongLibraryModel songLibrary = SongLibraryModel;
		if (songLibrary != null)
		{
			yield return StartCoroutine(songLibrary.LoadCoroutine());
		}
		if (songLibrary.IsError)
		{
			LoadFail(songLibrary.ErrorType, songLibrary.ErrorMessage);
			yield break;
		}
		
		AdManagerModel adManagerModel = AdModel;
		// Unlike the song library, which is loaded on every call, the ad manager is only loaded
		// when it is not yet loaded.
		if (!adManagerModel.IsLoaded)
		{
			yield return StartCoroutine(adManagerModel.LoadCoroutine());
		}
		
		LoadSuccess();
	}

	/// <summary>
	/// Filled from the service locator on first access and reused after that.
	/// </summary>
	private SongLibraryModel m_songLibModel;
	public SongLibraryModel SongLibraryModel
	{
		get
		{
			if (m_songLibModel == null)
			{
				m_songLibModel = ServiceLocator.Get.GetService<SongLibraryModel>();
			}
			return m_songLibModel;
		}
	}
	
	private AdManagerModel m_adModel;
	public AdManagerModel AdModel
	{
		get
		{
			if (m_adModel == null)
			{
				m_adModel = ServiceLocator.Get.GetService<AdManagerModel>();
			}
			return m_adModel;
		}
	}
	
	protected override void DoUnload() {}
}
