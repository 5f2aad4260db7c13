/*
 * Free-store model whose load request comes from StoreService.LoadFreeStore for the account's
 * UUID. A successful response supplies the song list, and unloading sets it back to null.
 */
using System.Collections.Generic;
using UnityEngine;

public class TWFreeStoreModel : AbstractTWSModel<LoadFreeStoreRequest>, FreeStoreModel
{
	private List<SongModel> m_songs;
		
	public TWFreeStoreModel()
	{
	}
	
	public List<SongModel> Songs
	{
		get
		{
			return m_songs;
		}
	}
	
	/// <summary>
	/// Matches songs by Id one at a time; Songs must be loaded, because the foreach throws on a
	/// null list.
	/// </summary>
	public bool HasSong(SongModel song)
	{
		string songId = song.Id;
		
		foreach (SongModel fs in Songs) {
			if (fs.Id == songId) {
				return true;
			}
		}
		return false;
	}
	
	protected override LoadFreeStoreRequest CreateLoadRequest ()
	{
		return ServiceLocator.Get.GetService<StoreService>().LoadFreeStore(AccountModel.UUID);
	}	


	protected override void ProcessSuccessResponse (LoadFreeStoreRequest req)
	{
		m_songs = req.Songs;
	}
	
	protected override void DoUnload()
	{
		m_songs = null;
	}
}
