using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Repeats a list of bindings, kept sorted by StartBeat, every beatLen beats, and builds the time
/// windows around a given beat.
/// </summary>
public class DLMoveGestureGenerator
{

    int m_beatLen;

    int m_beatOff;

    List<DLGestureBeatBinding> m_gestureBeatBindings = new List<DLGestureBeatBinding>();

    /// <summary>
    /// Initializes the <see cref="DLMoveGestureGenerator"/> class.
    /// </summary>
    /// <param name="beatLen">Beat length.</param>
    public DLMoveGestureGenerator(int beatLen)
    {
        m_beatLen = beatLen;
    }

    public List<DLMoveGestureTimeWindow> GenerateTimeline(
        float startBeat, float numBeatsOnDeck, float numBeatsActive, DLBeatTimeModel beatTime)
    {

        List<DLMoveGestureTimeWindow> timeline = new List<DLMoveGestureTimeWindow>();

        startBeat--;  // kind of hack do stop off-by-ones from successive calls


        // iterate backwards until we have enough on deck items
        Itr i = IterateFrom(startBeat);
        float startOnDeckTime = startBeat - numBeatsOnDeck;
        while (i.Cur != null && i.Cur.GlobalStartBeat >= startOnDeckTime)
        {
            timeline.Add(i.Cur.ToTimeWindow(beatTime));
            i.Prev();
        }

        // iterate forwards until we have covered the active range
        float endActiveTime = startBeat + numBeatsActive;
        i = IterateFrom(startBeat);
        // Index 0 was already added by the backward pass, so it is skipped here to avoid a
        // duplicate.
        i.Next();  // the current on deck, need to skip that one
        while (i.Cur != null && i.Cur.GlobalStartBeat < endActiveTime)
        {
            timeline.Add(i.Cur.ToTimeWindow(beatTime));
            i.Next();
        }

        // The backward pass adds windows in descending order, so the merged list has to be sorted.
        timeline.Sort(DLMoveGestureTimeWindow.SORT_BY_START_TIME);

        return timeline;
    }

    public int NumBeatBindings
    {
        get { return m_gestureBeatBindings.Count; }
    }

    public int BeatOff
    {
        get { return m_beatOff; }
        set { m_beatOff = value; }
    }

    /// <summary>
    /// Needs at least one binding, because MoveTo takes the index modulo the count.
    /// </summary>
    public Itr IterateFrom(float beatOff)
    {
        return new ItrImpl(0, m_gestureBeatBindings, beatOff, m_beatLen);
    }

    /// <summary>
    /// Inserting before the first later StartBeat keeps the list sorted. Equal start beats keep the
    /// order they were added in.
    /// </summary>
    public void Add(DLGestureBeatBinding d)
    {
        for(int i=0; i<m_gestureBeatBindings.Count; i++)
        {
            if(d.StartBeat < m_gestureBeatBindings[i].StartBeat)
            {
                m_gestureBeatBindings.Insert(i,d);
                return;
            }
        }
        m_gestureBeatBindings.Add(d);
    }

    internal class ItrImpl : Itr
    {

        int m_curIx;
        List<DLGestureBeatBinding> m_beatBindings;
        float m_beatOff;
        float m_itrBeatLen;

        DLGlobalGestureBeatBinding m_cur;

        internal ItrImpl(int startIx, List<DLGestureBeatBinding> beatBindings, float beatOff, float itrBeatLen)
        {
            m_curIx = startIx;
            m_beatBindings = beatBindings;
            m_beatOff = beatOff;
            m_itrBeatLen = itrBeatLen;
        }

        public DLGlobalGestureBeatBinding Next()
        {
            return MoveTo(m_curIx + 1);
        }

        public DLGlobalGestureBeatBinding Prev()
        {
            return MoveTo(m_curIx - 1);
        }

        DLGlobalGestureBeatBinding MoveTo(int ix)
        {
            m_curIx = ix;

            //  we fix the index within the bindings so negatives still work
            int wrappedIx = m_curIx % m_beatBindings.Count;
            if (wrappedIx < 0)
            {
                wrappedIx = m_beatBindings.Count + wrappedIx;
            }
            DLGestureBeatBinding binding = m_beatBindings[wrappedIx];

            float globalBeatOff = m_beatOff;

            int iteration = 0;
            // Indices inside the list stay in iteration 0 with the base offset.
            if (m_curIx >= m_beatBindings.Count || m_curIx < 0)
            {
                // Example with 4 bindings: index -1 wraps to 3 with iteration -1 (offset minus
                // beatLen), and index 5 wraps to 1 with iteration 1.
                iteration = Mathf.FloorToInt((float)m_curIx / (float)m_beatBindings.Count);
                globalBeatOff = globalBeatOff + iteration * m_itrBeatLen;
            }

            m_cur = new DLGlobalGestureBeatBinding(binding, globalBeatOff, iteration);
            return m_cur;
        }

        public DLGlobalGestureBeatBinding Cur
        {
            get
            {
                // The first read positions the iterator at its current index.
                if (m_cur == null)
                {
                    return MoveTo(m_curIx);
                }
                return m_cur;
            }
        }
    }

    /// <summary>
    /// Iterates over the move gestures spawned by this generator
    /// </summary>
    public interface Itr
    {

        /// <summary>
        /// Move to next position
        /// </summary>
        /// <returns>current binding or <code>null</code> if end</returns>
        DLGlobalGestureBeatBinding Next();

        /// <summary>
        /// Move to previous position
        /// </summary>
        /// <returns>The previous.</returns>
        DLGlobalGestureBeatBinding Prev();

        /// <summary>
        /// Gets the current binding
        /// </summary>
        DLGlobalGestureBeatBinding Cur
        {
            get;
        }

    }



}
