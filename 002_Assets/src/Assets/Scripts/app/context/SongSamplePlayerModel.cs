/*
 * Sample player contract: play, pause and stop calls drive a four-state play state, which is
 * reported through PlayStateUpdated with its own event args type.
 */
using UnityEngine;


public enum SongSamplePlayState
{
    /// <summary>
    /// STOPPED is declared first, so its value is 0 and it is the enum's default.
    /// </summary>
    STOPPED,
    LOADING,
    PLAYING,
    PAUSED
};

public delegate void SongSamplePlayStateEventHandler( object sender, SongSamplePlayStateUpdatedEventArgs args);

public interface SongSamplePlayerModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    event SongSamplePlayStateEventHandler PlayStateUpdated;
    SongSamplePlayState PlayState { get;}
    SongModel Song { get; }
    AudioClip SongAudio { get; }
    void PlaySongSample(SongModel song);
    void PauseSongSample();
    void StopSongSample();
}
