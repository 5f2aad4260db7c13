using UnityEngine;

//attach one of these to an object with an AudioSource with a reference to it in 
//the inspector
public class DLAudioSourceAudioPlayerModel : MonoBehaviour, DLAudioPlayerModel
{

    public AudioSource m_audioSource;

    /// <summary>
    /// on some audio deivces like the iPad, the first few bytes of audio isn't playing, but time thinks it is
    /// so for PlayTime, each second of audio time is off by this amount
    /// if later we find a way to account for device type, then we can have a specific value for these audio devices
    /// </summary>
    private float m_deviceAudioOff;

    private DLAudioPlayerState m_state;
    private float m_playTimeSafety;

    // Use this for initialization
    void Start()
    {
        m_deviceAudioOff = 0f;
    }

    #region DLAudioPlayerModel
    /// <summary>
    /// The volume.  Between 0.0 and 1.0.
    /// </summary>
    /// <value>
    /// The volume.
    /// </value>
    public float Volume
    {
        get 
        { 
            return m_audioSource.volume;
        }
        set
        { 
            m_audioSource.volume = value;
        }
    }

    public DLAudioPlayerState State
    {
        get
        {
            return m_state;
        }
    }
    #endregion

    #region DLTimeProvider

    public AudioClip SongClip
    {
        get;
        set;
    }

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
            // Clip time is divided by pitch so PlayTime counts real seconds. At pitch 2, 10 s of
            // clip time reads as 5 s.
            return m_audioSource.time * (1/m_audioSource.pitch) + OffsetZeroTime;
        }
        set
        {
            m_audioSource.time = value - OffsetZeroTime;
        }
    }

    public float Speed
    {
        get
        {
            return m_audioSource.pitch;
        }
    }

    private float OffsetZeroTime
    {
        get
        {
            // m_deviceAudioOff is set only in Start, to 0, so this offset is 0 and PlayTime is
            // clip time over pitch.
            return m_deviceAudioOff * (1 / m_audioSource.pitch);
        }
    }
    #endregion

    #region DLGamePlayDirector

    /// <summary>
    /// called when gameplay is starting, handles starting the song clip from zero time.
    /// OK to call Play once audio is already playing
    /// </summary>
    public void PlayAudio()
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PlayAudio");
        m_audioSource.clip = SongClip;
        // Rewinds first, so calling this while audio is playing starts the song over rather than
        // resuming it.
        m_audioSource.time = 0;
        // Seeds the frame-counted clock from the current PlayTime. Update advances it only while
        // PLAYING.
        m_playTimeSafety = PlayTime;
        m_audioSource.Play();
        m_state = DLAudioPlayerState.PLAYING;
    }

    /// <summary>
    /// call to stop the playing song audio, typically called when retrying a song
    /// </summary>
    public void StopAudio()
    {
        m_audioSource.Stop();
        m_state = DLAudioPlayerState.STOPPED;
    }

    /// <summary>
    /// restarts the audio
    /// </summary>
    public void RestartAudio()
    {
        // Stops first, so the state passes through STOPPED before PlayAudio rewinds and plays.
        StopAudio();
        PlayAudio();
    }

    /// <summary>
    /// pauses or continues the playing song audio depending on the param passed in
    /// </summary>
    /// <param name='tf'>
    /// if true, song audio will be paused after this call, else song audio will be continued
    /// </param>
    public void PauseAudio(bool tf)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::PauseAudio " + tf);
        if (tf)
        {
            m_audioSource.Pause();
            m_state = DLAudioPlayerState.PAUSED;
        }
        else
        {
            m_audioSource.Play();
            m_state = DLAudioPlayerState.PLAYING;
        }
    }

    /// <summary>
    /// True only once the state is PLAYING and PlayTime has passed the offset. IsAudioPlaying
    /// reports the AudioSource directly instead.
    /// </summary>
    public bool IsPlaying
    {
        get
        {
            // second condition is to avoid falling too early
            return m_state == DLAudioPlayerState.PLAYING
                && PlayTime > OffsetZeroTime;
        }
    }

    public bool IsAudioPlaying
    {
        get
        {
            return m_audioSource.isPlaying;
        }
    }

    public bool IsSongComplete
    {
        get
        {
            // second condition is for android
            return PlayTime >= SongClip.length || m_playTimeSafety + 5f >= SongClip.length;
        }
    }

    /// <summary>
    /// update is used for android
    /// </summary>
    void Update()
    {
        if (State == DLAudioPlayerState.PLAYING)
        {
            // Advances by frame time scaled by pitch, independent of the time the AudioSource
            // reports.
            m_playTimeSafety += Time.deltaTime * m_audioSource.pitch;
        }
    }
    #endregion
}
