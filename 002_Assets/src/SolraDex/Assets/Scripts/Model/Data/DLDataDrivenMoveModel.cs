using System;
using System.Collections.Generic;

public class DLDataDrivenMoveModel : DLMoveModel
{
    static readonly int COUNTDOWN_BEATS = 4;

    DLDataDrivenMoveDTO m_dto;
    DLBeatTimeModel m_beatTime;
    DLGestureModel[] m_gestures;
    DLMoveGestureGenerator m_generator;
    List<DLMoveGestureTimeWindow> m_timeline;
    DLMoveGestureTimeWindow[] m_curWindows;
    List<DLResult>[] m_itrResults;
    int[] m_itrExpectedResults;
    float[] m_itrEndTimes;
    bool[] m_itrScored;
    DLResult m_lastResult;

    int m_onDeckStartBeat;
    int m_moveStartsOnBeat;
    int m_moveItrs = 1;

    public DLDataDrivenMoveModel(DLDataDrivenMoveDTO dto)
    {
        m_dto = dto;
        m_generator = new DLMoveGestureGenerator(dto.MoveBeatLen);
        foreach (DLGestureBeatBindingDTO b in dto.GestureBeatBindings)
        {
            m_generator.Add(new DLGestureBeatBinding(b.GestureIds, b.PerfectBeat, b.WindowLenBeats).InReverse(b.IsReverse));
        }

        m_gestures = new DLGestureModel[dto.Gestures.Length];
        for (int i = 0; i < m_gestures.Length; i++)
        {
            if (dto.Gestures[i].GestureType == DLGestureType.SWIPE.ToString())
            {
                m_gestures[i] = new DLDefaultSwipeGestureModel(i, this);
            }
            else
            {
                m_gestures[i] = new DLTapGestureModel(i, this);
            }
        }
    }

    public event DLGestureScoreEventHandler GestureScoreAdded;

    public event DLMoveItrScoreEventHandler MoveItrScored;

    public DLMoveModel NewInstance()
    {
        return new DLDataDrivenMoveModel(m_dto).SetBeatTimeModel(m_beatTime);
    }

    public DLBeatTimeModel BeatTimeModel
    {
        get { return m_beatTime; }
    }

    public DLMoveModel SetBeatTimeModel(DLBeatTimeModel btModel)
    {
        m_beatTime = btModel;
        return this;
    }

    public DLGestureModel[] Gestures
    {
        get { return m_gestures; }
    }

    public string MoveId
    {
        get { return m_dto.MoveId; }
    }

    public string MoveName
    {
        get { return m_dto.MoveName; }
    }

    public string MoveAnimationName
    {
        get { return m_dto.MoveAnimationName; }
    }

    public int OnDeckStartBeat
    {
        get { return m_onDeckStartBeat; }
        set { m_onDeckStartBeat = value; }
    }

    public int MoveStartsOnBeat
    {
        get { return m_moveStartsOnBeat; }
        set { m_moveStartsOnBeat = value; }
    }

    public int MoveEndsOnBeat
    {
        get { return m_moveStartsOnBeat + MoveBeatLen * m_moveItrs - 1; }
    }

    public int MoveItrs
    {
        get { return m_moveItrs; }
        set { m_moveItrs = value; }
    }

    public DLMoveModel SetMoveItrs(int moveItrs)
    {
        m_moveItrs = moveItrs;
        return this;
    }

    public int MoveBeatLen
    {
        get { return m_dto.MoveBeatLen; }
    }

    public float OnDeckStartTime
    {
        get { return m_beatTime.BeatStartTime(m_onDeckStartBeat); }
    }

    public float MoveStartTime
    {
        get { return m_beatTime.BeatStartTime(m_moveStartsOnBeat); }
    }

    public float MoveEndTime
    {
        get { return m_beatTime.BeatEndTime(MoveEndsOnBeat); }
    }

    public float BeatPctOff
    {
        get { return m_beatTime.BeatPctOff; }
    }

    public float MoveResultPctOff
    {
        get { return m_lastResult != null ? m_lastResult.AdjustedPctOff : 1f; }
    }

    public DLMoveState MoveState
    {
        get
        {
            float t = m_beatTime.PlayTime;
            if (t < OnDeckStartTime || t >= MoveEndTime)
            {
                return DLMoveState.INACTIVE;
            }
            if (t >= MoveStartTime)
            {
                return DLMoveState.ACTIVE;
            }
            return CountdownCount > 0 ? DLMoveState.ON_DECK_COUNTDOWN : DLMoveState.ON_DECK;
        }
    }

    public int CountdownCount
    {
        get
        {
            int beatsLeft = m_moveStartsOnBeat - m_beatTime.CurBeat;
            return m_beatTime.PlayTime < MoveStartTime && beatsLeft <= COUNTDOWN_BEATS ? beatsLeft : 0;
        }
    }

    public void Init()
    {
        m_timeline = m_generator.GenerateTimeline(m_moveStartsOnBeat, m_moveStartsOnBeat - m_onDeckStartBeat, MoveBeatLen * m_moveItrs, m_beatTime);
        m_curWindows = new DLMoveGestureTimeWindow[m_gestures.Length];
        m_itrResults = new List<DLResult>[m_moveItrs];
        m_itrExpectedResults = new int[m_moveItrs];
        m_itrEndTimes = new float[m_moveItrs];
        m_itrScored = new bool[m_moveItrs];
        for (int i = 0; i < m_moveItrs; i++)
        {
            m_itrResults[i] = new List<DLResult>();
        }
        foreach (DLMoveGestureTimeWindow w in m_timeline)
        {
            if (w.Iteration >= 0 && w.Iteration < m_moveItrs)
            {
                m_itrExpectedResults[w.Iteration] += w.GestureIds.Length;
                m_itrEndTimes[w.Iteration] = Math.Max(m_itrEndTimes[w.Iteration], w.TimeWindow.EndTime);
            }
        }
    }

    public void Rebuild()
    {
        Init();
    }

    public void UpdateMove()
    {
        float t = m_beatTime.PlayTime;
        for (int i = 0; i < m_gestures.Length; i++)
        {
            DLMoveGestureTimeWindow w = WindowFor(i, t);
            if (w != null && w != m_curWindows[i])
            {
                if (m_curWindows[i] != null)
                {
                    m_gestures[i].UpdateForTime(t);  // closes the window left
                }
                m_curWindows[i] = w;
                DLReversableGestureModel reversable = m_gestures[i] as DLReversableGestureModel;
                if (reversable != null)
                {
                    reversable.IsInReverse = w.IsReverse;
                }
                m_gestures[i].SetGestureWindow(w.TimeWindow.PerfectTime, w.TimeWindow.WindowLen, w.Iteration, w.AcceptsInput);
            }
            m_gestures[i].UpdateForTime(t);
        }

        for (int itr = 0; itr < m_moveItrs; itr++)
        {
            if (!m_itrScored[itr] && t > m_itrEndTimes[itr])
            {
                ScoreMove(itr);
            }
        }
    }

    // the gesture's first window not over at that time, else its last
    DLMoveGestureTimeWindow WindowFor(int gestureId, float t)
    {
        DLMoveGestureTimeWindow res = null;
        foreach (DLMoveGestureTimeWindow w in m_timeline)
        {
            if (Array.IndexOf(w.GestureIds, gestureId) >= 0)
            {
                res = w;
                if (t <= w.TimeWindow.EndTime)
                {
                    break;
                }
            }
        }
        return res;
    }

    public void HandleGestureScore(int gestureId, int moveItr, DLResult result)
    {
        if (MoveState != DLMoveState.ACTIVE || moveItr < 0 || moveItr >= m_moveItrs || m_itrScored[moveItr])
        {
            return;
        }
        m_itrResults[moveItr].Add(result);
        if (GestureScoreAdded != null)
        {
            GestureScoreAdded(this, new DLGestureScoreEventArgs(result));
        }
    }

    public void ScoreMove(int moveItr)
    {
        if (moveItr < 0 || moveItr >= m_moveItrs || m_itrScored[moveItr])
        {
            return;
        }
        m_itrScored[moveItr] = true;

        List<DLResult> results = m_itrResults[moveItr];
        int expected = Math.Max(1, Math.Max(m_itrExpectedResults[moveItr], results.Count));
        float real = expected - results.Count;
        float adjusted = real;
        foreach (DLResult r in results)
        {
            real += r.RealPctOff;
            adjusted += r.AdjustedPctOff;
        }
        m_lastResult = new DLResult(real / expected, adjusted / expected);

        if (MoveItrScored != null)
        {
            MoveItrScored(this, new DLMoveItrScoreEventArgs(MoveId, moveItr, m_lastResult));
        }
    }
}
