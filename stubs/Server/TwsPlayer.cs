// Stand-in for the TWS game server: what it keeps in memory for one uuid.
using System;
using System.Collections.Generic;

public class TwsPlayer
{
	private int m_goldNotes;
	private int m_silverStars;
	private DateTime m_lastVisited = DateTime.MinValue;
	private int m_dayIndex;
	private HashSet<string> m_referredFriends = new HashSet<string>();
	private HashSet<string> m_ownedPacks = new HashSet<string>();
	private double m_latitude;
	private double m_longitude;
	private HashSet<string> m_avatarPacks = new HashSet<string>();

	public TwsPlayer(int goldNotes, int silverStars)
	{
		m_goldNotes = goldNotes;
		m_silverStars = silverStars;
	}

	public int GoldNotes
	{
		get{ return m_goldNotes; }
		set{ m_goldNotes = value; }
	}

	public int SilverStars
	{
		get{ return m_silverStars; }
		set{ m_silverStars = value; }
	}

	/// <summary>
	/// The date of the last daily bonus visit, DateTime.MinValue before the first.
	/// </summary>
	public DateTime LastVisited
	{
		get{ return m_lastVisited; }
		set{ m_lastVisited = value; }
	}

	/// <summary>
	/// The daily bonus day last earned, 1..days; 0 before the first.
	/// </summary>
	public int DayIndex
	{
		get{ return m_dayIndex; }
		set{ m_dayIndex = value; }
	}

	/// <summary>
	/// The e-mails of the friends referred (refer_friend), lower case.
	/// </summary>
	public HashSet<string> ReferredFriends
	{
		get{ return m_referredFriends; }
	}

	/// <summary>
	/// The ids of the song packs bought.
	/// </summary>
	public HashSet<string> OwnedPacks
	{
		get{ return m_ownedPacks; }
	}

	/// <summary>
	/// The player's saved location, 0,0 when none.
	/// </summary>
	public double Latitude
	{
		get{ return m_latitude; }
		set{ m_latitude = value; }
	}

	public double Longitude
	{
		get{ return m_longitude; }
		set{ m_longitude = value; }
	}

	/// <summary>
	/// The ids of the avatar packs bought.
	/// </summary>
	public HashSet<string> AvatarPacks
	{
		get{ return m_avatarPacks; }
	}
}
