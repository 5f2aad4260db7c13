/*
 * Gameplay session contract: PrepareToPlay takes a library song and IsReadyToPlay reports
 * readiness, song play time, last touch time and difficulty can be set, pausing can be manual or
 * for inactivity, and assets are released explicitly.
 */
using System;
using UnityEngine;
public interface GamePlayModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    event EventHandler PrepareToPlayBegin;
    bool IsPausedForInactivity{ get; }
    LibrarySongModel Song { get; }
    AudioClip Audio { get; }
    bool IsReadyToPlay { get; }
    float SongPlayTime { get; set; }
    float LastTouchTime { get; set; }
    DifficultyLevelModel Difficulty { get; set; }
    ScoreModel Score { get; }
    void PrepareToPlay(LibrarySongModel song);
    void ReleaseGamePlayAssets();
    void ResetScore();
    void PauseForInactivity();
    void Pause(bool tf);
}
