/*
 * Turns scored moves into kick-it-up progress, challenges and score-multiplier levels. Each move
 * score from the gameplay model adds progress: 2 for perfect, 1 for good. When progress reaches
 * the cap of 25, a challenge opens for 16 beats. Accepting raises the level and pushes it to the
 * gameplay model. If UpdateForTime finds the window has passed, the challenge is declined and
 * progress falls back to a quarter. Progress at zero counts as failure and drops the level to 0.
 * Events report each change to presenters.
 */
using System;
using UnityEngine;

public class DLKickItUpModel : Model, DLProgressModel, DLScoreMultiplierModel
{
    /// <summary>
    /// With the value 0, the decline award and the failure deduction both come to zero points.
    /// </summary>
    static readonly private int CASH_OUT_POINTS = 0;

    private bool m_challengeActive;
    /// <summary>
    /// Holds -1 while no challenge is open; otherwise it is the last beat on which the challenge
    /// can still be accepted.
    /// </summary>
    private int m_challengeEndsOnBeat = -1;

    /// <summary>
    /// Progress needed to issue a challenge, and the divisor for Progress.
    /// </summary>
    private int m_kickItUpAt = 25;
    private int m_kickItUpLevel;
    private int m_progress;

    private DLGamePlayModel m_gamePlayModel;

    public DLKickItUpModel(DLGamePlayModel gpModel)
    {
        m_gamePlayModel = gpModel;
        m_gamePlayModel.MoveScoreAdded += OnMoveScoreAdded;
    }

    public event ValueUpdatedEventHandler<float> ProgressUpdated;
    public event ValueUpdatedEventHandler<int> ScoreMultiplierUpdated;

    public event EventHandler ChallengeIssued;
    public event ValueUpdatedEventHandler<int> ChallengeDeclined;

    public event ValueUpdatedEventHandler<int> LevelIncreased;

    public event EventHandler WasReset;
    public event EventHandler Failed;

    public float Progress
    {
        // Fraction of the cap; progress 6 gives 6/25 = 0.24.
        get { return (float)m_progress / (float)m_kickItUpAt; }
    }

    public float BeatPctOff
    {
        get { return m_gamePlayModel.BeatPctOff; }
    }

    public void AcceptKickItUpChallenge()
    {
        int newLevel = m_kickItUpLevel + 1;

        m_gamePlayModel.KickItUpTo(newLevel);

        UpdateKickItUpLevel(newLevel);
        m_gamePlayModel.UpdateForTime();
        ResetProgress();
        // Stored one above the internal level, which matches the one-based level number the
        // presenter shows.
        m_gamePlayModel.ScoreModel.HighestLevel = newLevel + 1;

        m_challengeActive = false;
        m_challengeEndsOnBeat = -1;
        
        if (LevelIncreased != null)
        {
            // Carries a change of 1 and the level before the increase.
            LevelIncreased(this, new ValueUpdatedEventArgs<int>(1, newLevel - 1));
        }
    }

    #region Score Multiplier

    public DLGamePlayModel GamePlayModel
    {
        get { return m_gamePlayModel; }
    }

    public int ScoreMultiplier
    {
        // Level 0 gives 1, level 1 gives 2, and level 3 gives 6.
        get { return m_kickItUpLevel >= 1 ? m_kickItUpLevel * 2 : 1; }
    }

    public int KickItUpLevel
    {
        get { return m_kickItUpLevel; }
    }

    #endregion Score Multiplier

    public void Reset()
    {
        m_kickItUpLevel = 0;
        m_challengeActive = false;
        m_challengeEndsOnBeat = -1;
        ResetProgress();

        if (WasReset != null)
        {
            WasReset(this, EventArgs.Empty);
        }
    }

    private void ResetProgress()
    {
        // 25/4 is integer division and yields 6, so progress restarts at 6 of 25. That is below
        // the cap, so no challenge is reissued.
        UpdateProgress(Mathf.FloorToInt(m_kickItUpAt/4));
    }

    public void UpdateForTime()
    {
        // The test is strict. A challenge opened on beat 10 ends on 26, can still be taken during
        // beat 26, and is declined from beat 27.
        if (m_challengeActive && m_challengeEndsOnBeat < m_gamePlayModel.CurBeat)
        {
            DeclineKickItUpChallenge();
        }
    }

    public void DeclineKickItUpChallenge()
    {
        m_challengeActive = false;
        m_challengeEndsOnBeat = -1;
        ResetProgress();

        DLScoreModel scoreModel = m_gamePlayModel.ScoreModel;
        int oldPoints = scoreModel.Points;
        scoreModel.Points += CASH_OUT_POINTS * ScoreMultiplier;

        if (ChallengeDeclined != null)
        {
            // Passes the cash-out points and the point total before the award.
            ChallengeDeclined(this, new ValueUpdatedEventArgs<int>(CASH_OUT_POINTS, oldPoints));
        }
    }

    private void OnMoveScoreAdded(object sender, DLMoveScoreEventArgs args)
    {
        int progInc = 0;
        switch (args.Result.ResultType)
        {
            case DLResultType.PERFECT:
                progInc = 2;
                break;
            case DLResultType.GOOD:
                progInc = 1;
                break;
            case DLResultType.FAIL:
                progInc = 0;
                break;
            default:
                progInc = 0;
                break;
        }

        // A zero increment skips the update, so failed moves raise no ProgressUpdated event.
        if (progInc != 0)
        {
            UpdateProgress(m_progress + progInc);
        }
    }

    public bool ChallengeActive
    {
        get { return m_challengeActive; }
    }

    private void EnterKickItUp()
    {
        if (!m_challengeActive)
        {
            m_challengeActive = true;
            m_challengeEndsOnBeat = m_gamePlayModel.CurBeat + 16;
            if (ChallengeIssued != null)
            {
                ChallengeIssued(this, EventArgs.Empty);
            }
        }
    }

    public void FillProgess()
    {
        UpdateProgress(m_kickItUpAt);
    }

    private void UpdateProgress(int newProg)
    {
        float oldPct = Progress;
        // Clamped to 0..25. At 24, a perfect gives 26, which clamps to 25 and opens a challenge;
        // the reported change is then 0.04.
        m_progress = Mathf.Clamp(newProg, 0, m_kickItUpAt);
        float diffProg = Progress - oldPct;

        // While a challenge is open, more progress stays at the cap without issuing another
        // challenge.
        if (m_progress == m_kickItUpAt && !m_challengeActive)
        {
            EnterKickItUp();
        }

        if (ProgressUpdated != null)
        {
            ProgressUpdated(this, new ValueUpdatedEventArgs<float>(diffProg, oldPct));
        }

        // Failure is handled after listeners have seen the progress change.
        if (m_progress == 0)
        {
            HandleFailed();
        }
    }

    private void HandleFailed()
    {
        int amtAwarded = 0;
        
        // Sums CASH_OUT_POINTS times each level from the current one down to 1.
        for (int i=m_kickItUpLevel; i > 0; i--)
        {
            amtAwarded += CASH_OUT_POINTS * i;
        }

        m_gamePlayModel.ScoreModel.Points -= amtAwarded;

        UpdateKickItUpLevel(0);

        if (Failed !=null)
        {
            Failed(this, EventArgs.Empty);
        }
        // The gameplay model recomputes after the level has dropped to 0.
        m_gamePlayModel.UpdateForTime();
    }

    private void UpdateKickItUpLevel(int newLevel)
    {
        int oldLevel = KickItUpLevel;
        // The level is kept within 0..99, and the reported change uses the clamped value.
        m_kickItUpLevel = Mathf.Clamp(newLevel, 0, 99);
        int diff = m_kickItUpLevel - oldLevel;

        if (ScoreMultiplierUpdated != null)
        {
            ScoreMultiplierUpdated(this, new ValueUpdatedEventArgs<int>(diff, oldLevel));
        }
    }    
}
