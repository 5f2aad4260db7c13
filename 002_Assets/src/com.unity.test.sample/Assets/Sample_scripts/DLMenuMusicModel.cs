/*
 * Menu music player built on the song sample player. The first InitMusic call plays the intro once
 * and then the loop; each later call starts the loop directly. When a sample stops or pauses, the
 * loop resumes after half a second unless something is already playing.
 */
using UnityEngine;
using System.Collections;

public class DLMenuMusicModel : TWSongSamplePlayerModel
{
    /// <summary>
    /// Static, so the intro plays once per run across all instances and scene loads.
    /// </summary>
    private static bool m_hasPlayedIntro = false;
    public AudioClip m_menuIntro;
    public AudioClip m_menuLoop;
    public AudioSource m_audioSource;


    public void InitMusic()
    {
        if (!m_hasPlayedIntro)
        {
            m_hasPlayedIntro = true;
            StartCoroutine(PlayIntroThenLoop());
        }
        else
        {
            PlayClip(m_menuLoop, true);
        }
    }

    void PlayClip(AudioClip clip, bool loop)
    {
        m_audioSource.clip = clip;
        m_audioSource.loop = loop;
        m_audioSource.Play();
    }

    IEnumerator PlayIntroThenLoop()
    {
        PlayClip(m_menuIntro, false);
        // Polls once per frame until the intro finishes, then switches to the loop.
        while (m_audioSource.isPlaying)
        {
            yield return new WaitForEndOfFrame();
        }
        PlayClip(m_menuLoop, true);
    }

    protected override void UpdatePlayState(SongSamplePlayState playState, SongModel song)
    {
        base.UpdatePlayState(playState, song);
        if (playState == SongSamplePlayState.STOPPED ||
            playState == SongSamplePlayState.PAUSED)
        {
            StartCoroutine(ResumeLoopIn(0.5f));
        }
    }

    IEnumerator ResumeLoopIn(float secs)
    {
        yield return new WaitForSeconds(secs);
        // If another clip started during the wait, the loop stays off.
        if (!m_audioSource.isPlaying)
        {
            PlayClip(m_menuLoop, true);
        }
    }
}
