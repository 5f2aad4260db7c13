/*
 * Paid-store model loaded through StoreService.LoadPaidStore for the account's UUID. The
 * response's song pack list is kept until unload sets it back to null; while it is null, the
 * lookups answer null or false.
 */
using System;
using System.Collections.Generic;

public class TWPaidStoreModel : AbstractTWSModel<LoadPaidStoreRequest>, PaidStoreModel
{
	private List<SongPackModel> m_packList = null;
	
	public SongPackModel SelectedSongPack {
		get;set;
	}
	
	public List<SongPackModel> SongPacks {
		get {
			return m_packList;
		}
	}

	public TWPaidStoreModel() 
	{
	}

	/// <summary>
	/// Returns the first pack whose Id equals id, or null when none matches or nothing is loaded.
	/// </summary>
	public SongPackModel GetSongPackById(String id)
	{		
		if (m_packList == null) {
			return null;
		}
		foreach (SongPackModel songPack in m_packList) {
			if (songPack.Id.Equals(id)) {
				return songPack;
			}
		}
		return null;
	}
	
	/// <summary>
	/// Scans every song of every pack, so a song is found whichever pack holds it.
	/// </summary>
	public bool HasSong(SongModel song)
	{
		string songId = song.Id;

		if (SongPacks == null) {
			return false;
		}
		foreach (SongPackModel songPack in SongPacks) {
			foreach (SongModel ps in songPack.Songs) {
				if (ps.Id == songId) {
					return true;
				}
			}
		}
		return false;
	}
	
	protected override LoadPaidStoreRequest CreateLoadRequest ()
	{
		return ServiceLocator.Get.GetService<StoreService>().
			LoadPaidStore(AccountModel.UUID);
	}	
	
	protected override void ProcessSuccessResponse (LoadPaidStoreRequest req)
	{
		m_packList = req.SongPacks;
	}
	
	protected override void DoUnload()
	{
		m_packList = null;
	}
}
