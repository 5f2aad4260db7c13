/*
 * Audio playback contract for a song clip, with a three-state player status. As a DLTimeProvider,
 * it also supplies play time and speed.
 */
using UnityEngine;

public enum DLAudioPlayerState{
	STOPPED,
	PLAYING,
	PAUSED
}

public interface DLAudioPlayerModel : DLTimeProvider {
	DLAudioPlayerState State{ get;}
	
	AudioClip SongClip{get; set;}
	
	void RestartAudio();
	
	void PlayAudio();
	
	void PauseAudio(bool tf);
	
	void StopAudio();
	
	float Volume{ get; set; }
	
	bool IsPlaying{ get; }
	
	bool IsAudioPlaying{ get; }
	
	bool IsSongComplete{ get; }

}
