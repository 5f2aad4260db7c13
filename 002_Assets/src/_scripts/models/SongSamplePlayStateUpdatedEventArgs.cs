using UnityEngine;

public class SongSamplePlayStateUpdatedEventArgs : System.EventArgs
{
	SongModel m_song;
	SongSamplePlayState m_playState;
	/// <summary>
	/// Song and state are fixed when the event is sent. They can differ from the player's state at
	/// a later time.
	/// </summary>
	public SongSamplePlayStateUpdatedEventArgs(SongModel song, SongSamplePlayState state)
	{
		m_song = song;
		m_playState = state;
	}

	/// <summary>
	/// Song associated with the play state event.
	/// </summary>
	public SongModel Song
	{
		get { return m_song; }
	}

	/// <summary>
	/// Song sample play state.
	/// </summary>
	public SongSamplePlayState PlayState
	{
		get { return m_playState; }
	}
}
