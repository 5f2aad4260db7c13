using UnityEngine;

/// <summary>
/// Interface for something that can look up song models.
/// </summary>
public abstract class SongService : MonoBehaviour
{
	/// <summary>
	/// Abstract so that a MonoBehaviour subclass supplies the lookup.
	/// </summary>
	public abstract SongModel GetSongModel(string songId);
}
