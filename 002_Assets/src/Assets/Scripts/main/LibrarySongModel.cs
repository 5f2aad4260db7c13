/*
 * Downloaded-song contract that extends SongModel with scores, stars, length, an audio file and a
 * preview flag, and loads audio and gameplay data as coroutines into LoadResult.
 */
using System.Collections;
using System.IO;

public interface LibrarySongModel : TicToc.Model, SongModel
{
    FSSongScores SongScores { get; set;}
    int TotalStars { get; }

    float Length { get; set; }

    FileInfo SongAudioFile { get; set; }

    bool IsPreview { get; set; }

    IEnumerator LoadAudio(LoadResult<UnityEngine.AudioClip> result);
    IEnumerator LoadGameplayData<T>(LoadResult<T> result) where T: class;
}
