/*
 * Holds a choreography as an ordered list of levels and forwards each query or edit to the level
 * picked by index, so the level number inside a move ref selects the timeline it points into.
 * Levels are filled through AddLevel, and InitAll initialises every move in every level.
 */
using System;
using System.Collections.Generic;

public class DLChoreographyImpl : DLChoreography
{
    private List<DLChoreographyLevel> m_timelines = new List<DLChoreographyLevel>();

    public void AddLevel(DLChoreographyLevel level)
    {
        m_timelines.Add(level);
    }

    public DLMoveModel NewKickItUpMoveForLevel(int level)
    {
        var timeline = GetTimeline(level);
        if (timeline != null)
        {
            return timeline.NewKickItUpMove();
        }
        return null;
    }

    public void ReplaceBeats(int level, DLMoveModel newMove, int onDeckStartBeat)
    {
        var timeline = GetTimeline(level);
        if (timeline != null)
        {
            timeline.ReplaceBeats(newMove, onDeckStartBeat);
        }
    }

    public void ActiveAndOnDeckMovesAt(float time, int level, out DLMoveRef activeMove, out DLMoveRef onDeckMove)
    {
        activeMove = null;
        onDeckMove = null;
        var timeline = GetTimeline(level);
        if (timeline != null)
        {
            // The level number is passed down so the returned refs carry it.
            timeline.ActiveAndOnDeckMovesAt(time, level, out activeMove, out onDeckMove);
        }
    }

    public void ClearMove(DLMoveRef moveRef)
    {
        if (moveRef == null)
        {
            return;
        }
        // Only marks the move as removed, so the slot stays and the indices held by other refs
        // keep pointing at the same moves.
        GetTimeline(moveRef.Level).ClearMoveAtIndex(moveRef.Index);
    }

    public DLMoveModel GetMove(DLMoveRef moveRef)
    {
        if (moveRef == null)
        {
            return null;
        }
        return GetTimeline(moveRef.Level).GetMoveAt(moveRef.Index);
    }

    public void InitAll()
    {
        foreach (DLChoreographyLevel timeline in m_timelines)
        {
            timeline.InitAll();
        }
    }

    private DLChoreographyLevel GetTimeline(int level)
    {
        // Out-of-range levels are clamped rather than rejected: with three levels, -1 reads level
        // 0 and 5 reads level 2. At least one level must have been added first.
        return m_timelines[UnityEngine.Mathf.Clamp(level, 0, m_timelines.Count - 1)];
    }
}
