/*
 * Stands in for a real audio player: it plays no sound, keeps only a state flag and a volume
 * value, and hands all timing to the time provider given at construction. Every play call, restart
 * included, just sets PLAYING, so IsPlaying and IsAudioPlaying follow that flag alone.
 */
using UnityEngine;

public class DLFakeAudioPlayerModel : DLAudioPlayerModel
{
    public DLAudioPlayerState m_state;
    private DLTimeProvider m_timeProvider;
    private float m_volume = 1f;

    public DLFakeAudioPlayerModel(DLTimeProvider timeProvider)
    {
        // PlayTime and Speed read and write through this provider, so whatever drives it controls
        // the clock.
        m_timeProvider = timeProvider;
    }

    #region DLTimeProvider
    /// <summary>
    /// should be equal to the number of seconds since AudioClip started playing
    /// </summary>
    /// <value>
    /// The play time.
    /// </value>
    public float PlayTime
    {
        get
        {
            return m_timeProvider.PlayTime;
        }
        set
        {
            m_timeProvider.PlayTime = value;
        }
    }

    public float Speed
    {
        get
        {
            return m_timeProvider.Speed;
        }
    }
    #endregion

    public DLAudioPlayerState State
    {
        get
        {
            return m_state;
        }
    }

    public AudioClip SongClip
    {
        get;
        set;
    }

    public void RestartAudio()
    {
        m_state = DLAudioPlayerState.PLAYING;
    }

    public void PlayAudio()
    {
        m_state = DLAudioPlayerState.PLAYING;
    }

    public void PauseAudio(bool tf)
    {
        m_state = DLAudioPlayerState.PAUSED;
    }

    public void StopAudio()
    {
        m_state = DLAudioPlayerState.STOPPED;
    }

    public bool IsPlaying
    {
        get
        {
            return m_state == DLAudioPlayerState.PLAYING;
        }
    }

    public bool IsAudioPlaying
    {
        get
        {
            return m_state == DLAudioPlayerState.PLAYING;
        }
    }

    /// <summary>
    /// Never reports the song as finished, so the end of a song is never signalled from here.
    /// </summary>
    public bool IsSongComplete
    {
        get
        {
            return false;
        }
    }

    public float Volume
    {
        get
        {
            return m_volume;
        }
        set
        {
            m_volume = value;
        }
    }
}
