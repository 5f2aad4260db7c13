/*
 * Streams a short audio sample for one song at a time and reports its play state through the
 * PlayStateUpdated event. PlaySongSample cancels running coroutines, unloads the previous clip and
 * starts a new load. The load coroutine moves the state from LOADING to PLAYING once the clip is
 * ready. This class holds the clip but does not play it; pause and stop only change the reported
 * state.
 */
using System;
using System.Collections;
using UnityEngine;

public class TWSongSamplePlayerModel : AbstractCoLoadableModel, SongSamplePlayerModel
{
	SongModel m_song;
	public SongModel Song
	{
		get { return m_song; }
	}

	AudioClip m_songAudio;
	public AudioClip SongAudio
	{
		get { return m_songAudio; }
	}

	SongSamplePlayState m_playState;
	public SongSamplePlayState PlayState
	{
		get { return m_playState; }
	}

	/// <summary>
	/// Stopping coroutines first keeps an earlier in-flight load from storing its clip after the
	/// switch to the new song.
	/// </summary>
	public void PlaySongSample(SongModel song)
	{
		//reset everything
		StopAllCoroutines();

		Unload();

		m_song = song;
		
		Load();
	}

	public void PauseSongSample()
	{
		// Pausing takes effect only from PLAYING, while stopping works from any other state,
		// including LOADING.
		if (m_playState == SongSamplePlayState.PLAYING)
			UpdatePlayState(SongSamplePlayState.PAUSED, m_song);
	}

	public void StopSongSample()
	{
		if (m_playState != SongSamplePlayState.STOPPED)
			UpdatePlayState(SongSamplePlayState.STOPPED, m_song);
	}

	protected override IEnumerator DoLoadCoroutine()
	{
		UpdatePlayState(SongSamplePlayState.LOADING, m_song);

		// Fails fast when the network is unreachable, before any request is created.
		if (!ServiceLocator.Get.GetService<NetworkAccessModel>().IsNetworkReachable)
		{
			LoadFail(ErrorType.DOWNLOAD_ERROR, "No connection");
			yield break;
		}

			string url = m_song.StreamingSampleUrl;

			WWW www = new WWW(url);

			AudioClip songAudio = www.GetAudioClip(false);

			// Wait until file is fully downloaded.
			while (true)
			{
				// Leaves the loop when the request finished with an error or when the streamed
				// clip is ready; otherwise it polls once per frame.
				if (www.isDone && www.error != null)
				{
					songAudio = null;
					break;
				}

				if (songAudio != null && songAudio.isReadyToPlay)
					break;

				yield return new WaitForEndOfFrame();
			}

			if (www.error != null)
			{
				LoadFail(ErrorType.DOWNLOAD_ERROR, www.error);
			}
			else if (songAudio != null) // Load successful
			{
				// Destroys any clip kept from an earlier load before storing the new one.
				if (m_songAudio != null)
				{
					UnityEngine.Object.Destroy(m_songAudio);
					m_songAudio = null;
				}

				m_songAudio = songAudio;
				LoadSuccess();

				// Switches to PLAYING only if no pause or stop arrived while the clip was loading.
				if (m_playState == SongSamplePlayState.LOADING)
					UpdatePlayState(SongSamplePlayState.PLAYING, m_song);
			}
			else
			{
				LoadFail(ErrorType.DOWNLOAD_ERROR, "Failed to load audio clip");
			}
	}

	protected override void DoUnload()
	{
		if (m_songAudio != null)
		{
			GameObject.Destroy(m_songAudio);
			m_songAudio = null;
		}

		// Set directly rather than through UpdatePlayState, so unloading raises no
		// PlayStateUpdated event.
		m_playState = SongSamplePlayState.STOPPED;
	}

	protected virtual void UpdatePlayState(SongSamplePlayState playState, SongModel song)
	{
		m_playState = playState;
		if (PlayStateUpdated != null)
			PlayStateUpdated(this, new SongSamplePlayStateUpdatedEventArgs(song, playState));
	}

	public event SongSamplePlayStateEventHandler PlayStateUpdated;

}
