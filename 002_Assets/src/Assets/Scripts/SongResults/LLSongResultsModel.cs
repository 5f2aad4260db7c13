/*
 * Loads the results of a finished song by submitting its score. The load coroutine checks network
 * reachability, loads the account and handle models if needed, requires a handle, and loads the
 * current location. It then submits the GamePlayModel's song, difficulty and points for the
 * account. A failed step ends the load through LoadFail. On success it resets the leaderboard
 * model, saves the result to the song library and keeps the personal-best flag. The submission
 * request is held until unload, so RankForRegion can read region ranks from it.
 */
using System.Collections;
using UnityEngine;

public class LLSongResultsModel : AbstractCoLoadableModel, SongResultsModel
{
    private ScoreSubmissionRequest m_scoreSubReq;
    private bool m_newPersonalBest;

    protected override IEnumerator DoLoadCoroutine()
    {
        // Cleared first so a failing reload cannot report a personal best left over from an
        // earlier load.
        m_newPersonalBest = false;

        // Without reachability nothing is loaded or submitted, and the load fails as
        // NO_CONNECTION.
        if (!ServiceLocator.Get.GetService<NetworkAccessModel>().CheckAndUpdateNetworkReachability())
        {
            Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  No Internet");
            LoadFail(ErrorType.NO_CONNECTION, "No Connection");
        }
        else
        {
            AccountModel accountModel = ServiceLocator.Get.GetService<AccountModel>();
            // The account is only loaded when not already loaded. A failed load reports the
            // account's own error type and message.
            if (!accountModel.IsLoaded)
            {
                yield return StartCoroutine(accountModel.LoadCoroutine());

                if (accountModel.IsError)
                {
                    Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Account model failed 1.");
                    LoadFail(accountModel.ErrorType, accountModel.ErrorMessage);
                }
            }
            
            if (!accountModel.IsLoaded)
            {
                // Keeps the account's own failure, already reported above, from being replaced by
                // this generic one.
                if (!IsError)
                {
                    Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Account model failed 2.");
                    LoadFail(ErrorType.NONE, "Unable to create/load account");
                }
            }
            else
            {
                HandleModel handleModel = ServiceLocator.Get.GetService<HandleModel>();
                if (!handleModel.IsLoaded)
                {
                    yield return StartCoroutine(handleModel.LoadCoroutine());

                    if (handleModel.IsError)
                    {
                        Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  HandleModel failed 1.");
                        LoadFail(handleModel.ErrorType, handleModel.ErrorMessage);   
                    }
                }

                // Without a handle the score is not submitted. PlayerNeedsHandle reports the same
                // condition from HandleModel.
                if (!handleModel.HasHandle)
                {
                    if (!IsError)
                    {
                        Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Player needs handle.");
                        LoadFail(ErrorType.NONE, "player needs handle");
                    }
                    else
                    {
                        Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  HandleModel failed 2.");
                    }
                }
                else
                {
                    CurrentLocationModel locationModel = CurrentLocationModel;
                    // The location model is loaded before submission when it is not already
                    // loaded.
                    if (!locationModel.IsLoaded)
                    {
                        yield return StartCoroutine(locationModel.LoadCoroutine());
                    }

                    GamePlayModel gamePlayModel = GamePlayModel;

                    Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Submitting the score.");

                    // submit the score
                    m_scoreSubReq = ServiceLocator.Get.GetService<ScoreSubmissionService>().SubmitScore(accountModel.UUID, gamePlayModel.Song.Id, gamePlayModel.Difficulty.DifficultyLevel, gamePlayModel.Score.Points);
                    // The request carries the account UUID, song id, difficulty level and points,
                    // and the load waits here until it finishes.
                    yield return StartCoroutine(m_scoreSubReq.Execute(this));

                    if (m_scoreSubReq.IsError)
                    {
                        Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Score failed.");
                        LoadFail(m_scoreSubReq.ErrorType, m_scoreSubReq.Error);
                    }
                    else
                    {
                        Debug.Log("[" + Time.time + "] - " + GetType() + "::DoLoadCoroutine().  Score good.");
                        // Success order: reset the leaderboard model, save the result
                        // (SaveResult's return becomes the personal-best flag), then LoadSuccess.
                        ServiceLocator.Get.GetService<LeaderBoardModel>().Reset();
                        m_newPersonalBest = ServiceLocator.Get.GetService<SongLibraryModel>().SaveResult(GamePlayModel);
                        LoadSuccess();
                    }
                }
            }
        }
    }

    protected override void DoUnload()
    {
        // After unload, RankForRegion returns null until the next submission.
        m_scoreSubReq = null;
        m_newPersonalBest = false;
    }

    public bool isNewPersonalBest
    {
        get { return m_newPersonalBest; }
    }

    public bool PlayerNeedsHandle
    {
        get
        {
            return !ServiceLocator.Get.GetService<HandleModel>().HasHandle;
        }
    }

    public void RetrySong()
    {
        // Prepares GamePlayModel to play the same song again.
        GamePlayModel.PrepareToPlay(GamePlayModel.Song);
    }

    public SongModel Song
    {
        get { return GamePlayModel.Song; }
    }

    public ScoreModel Score
    {
        get { return GamePlayModel.Score; }
    }

    public DifficultyLevelModel DifficultyLevel
    {
        get { return GamePlayModel.Difficulty; }
    }

    public GamePlayModel GamePlayModel
    {
        // Each access looks the service up again, and nothing is cached here.
        get { return ServiceLocator.Get.GetService<GamePlayModel>(); }
    }

    public CurrentLocationModel CurrentLocationModel
    {
        get { return ServiceLocator.Get.GetService<CurrentLocationModel>(); }
    }

    public RegionRankModel RankForRegion(string regionType)
    {
        // Null before any submission and after unload.
        if (m_scoreSubReq == null)
        {
            return null;
        }

        RegionRankModel region = m_scoreSubReq.RegionRankForRegionType(regionType);
        // A found region has the current song and difficulty set on it before return. A null from
        // the request is passed through unchanged.
        if (region != null)
        {
            region.Song = Song;
            region.DifficultyLevel = DifficultyLevel;
        }

        return region;
    }
}
