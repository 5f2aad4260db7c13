using UnityEngine;

/// <summary>
/// Plays the current GamePlayModel audio through one AudioSource.
/// </summary>
public class LyricGameEngine : MonoBehaviour {
	public AudioSource m_audioSource;
	
	// stopped: not playing and back at the start (a paused song keeps its time)
	public bool IsStopped {
		get { return !m_audioSource.isPlaying && m_audioSource.time == 0f; }
	}
	
	public void ActivateGame(bool active) {
		gameObject.SetActiveRecursively(active);
	}
	
	public void StartSong() {
		// The clip is reloaded from the model only here. Resume keeps whatever clip is already
		// set.
		m_audioSource.clip = ServiceLocator.Get.GetService<GamePlayModel>().Audio;
		m_audioSource.Play();
	}
	public void StopSong() {
		m_audioSource.Stop();
	}
	public void PauseSong() {
		m_audioSource.Pause();
	}
	public void ResumeSong() {
		m_audioSource.Play();
	}
}
