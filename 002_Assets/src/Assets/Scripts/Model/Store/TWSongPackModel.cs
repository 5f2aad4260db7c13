/*
 * Plain data model for one song pack, filled through its setters. It always reports itself loaded,
 * so Load does nothing. IsFree comes from a zero gold-note count and SongQty from the song list.
 * Each assignment to IsOwned dispatches PACK_OWNERSHIP_UPDATE through the pack's own
 * NotificationManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TWSongPackModel : Model, SongPackModel
{
	private bool m_packActive;
	private DateTime m_releaseDate;
	private int m_rank;
	private bool m_isOwned;
	private string m_id; 
	private int m_genreId;
	private string m_packName;
	private float m_price;
	private int m_goldNotesQty;
	private List<SongModel> m_songs = new List<SongModel>();
	private NotificationManager m_notificationManager = new NotificationManager();
	
	public bool IsLoaded {
		get { return true; } 
	}

	public void Load()
	{
		;
	}
	
	public bool IsOwned {
		get { return m_isOwned; }
		set { 
			m_isOwned = value;
			// Dispatches on every assignment, even when the value is unchanged, passing this pack
			// to listeners.
			m_notificationManager.Dispatch<LLNotifications>(LLNotifications.PACK_OWNERSHIP_UPDATE, this);
		}
	}

	public bool IsFree {
		// Price plays no part: a pack with GoldNotesQty 0 counts as free even when Price is set,
		// and SongPackIAPModel then marks it UNAVAILABLE.
		get { return GoldNotesQty == 0; }
	}
	
	public string Id {
		get { return m_id; } set { m_id = value; }
	}
	
	public string PackName {
		get { return m_packName; } set { m_packName = value; }
	}
	
	public float Price {
		get { return m_price; } set { m_price = value; }
	}
	
	public int SongQty {
		get { return m_songs.Count; }
	}
	
	public int GenreID {
		get { return m_genreId; } set { m_genreId = value; }
	}
	
	public int GoldNotesQty {
		get { return m_goldNotesQty; } set { m_goldNotesQty = value; }
	}
	
	/// <summary>
	/// Returns the live list, so songs added to it change SongQty directly.
	/// </summary>
	public List<SongModel> Songs {
		get { return m_songs; }
	}

	public NotificationManager NotificationManager {
		get { return m_notificationManager; }
	}

	public DateTime ReleaseDate {
		get { return m_releaseDate; } set { m_releaseDate = value; }
	}

	public int Rank {
		get { return m_rank; } set { m_rank = value; }
	}

	public bool IsPackActive {
		get { return m_packActive; }
		set { m_packActive = value; }
	}
}
