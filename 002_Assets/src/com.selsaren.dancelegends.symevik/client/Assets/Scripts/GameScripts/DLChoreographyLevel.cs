using System;
using System.Collections.Generic;

/// <summary>
/// holds a timeline of DLMoveModels - do not share a DLMoveTimeline instance amongst multiple DLChoreography instances,
/// as the DLMoveTimeline contains instances of move models that contain internal state
/// </summary>
public class DLChoreographyLevel
{
    /// <summary>
    /// holder that keeps our references to the DLMoveModels from not changing if the list order changed
    /// (for instance, from swapping out one move model for another)
    /// </summary>
    internal class DLTimelineMoveHolder
    {
        private DLMoveModel m_moveModel;
        
        public DLTimelineMoveHolder(DLMoveModel moveModel)
        {
            m_moveModel = moveModel;
        }
        
        /// <summary>
        /// set this to true to mark DLMoveModel as "removed", so that actual work won't be performed on it
        /// (but for instance things can still continue to reference it)
        /// </summary>
        public bool Removed
        {
            get;
            set;
        }
        
        public DLMoveModel Move
        {
            get
            {
                return m_moveModel;
            }
        }
    }
    
    private int m_startBeat;
    
    /// <summary>
    /// 17 leaves beats 1-16 for the first move's on-deck period.
    /// </summary>
    public DLChoreographyLevel() : this(17) {}
    
    /// <summary>
    /// m_startBeat is the first beat in which the first move occurs  
    /// (from each beat, DLMoveTimeline calculates the movestartbeat and end beat for each move)
    /// </summary>
    /// <param name='startBeat'>
    /// beat at which the first move starts on
    /// </param>
    public DLChoreographyLevel(int startBeat)
    {
        m_startBeat = startBeat;
    }

    /// <summary>
    /// Kept in play order. Each move's beats follow the previous move's, as set up in Add.
    /// </summary>
    private List<DLTimelineMoveHolder> m_moves = new List<DLTimelineMoveHolder>();
    
    /// <summary>
    /// Returns a fresh copy of the first move. Fails on an empty level, or if the first move has
    /// been removed.
    /// </summary>
    public DLMoveModel NewKickItUpMove()
    {
        // assumes first move is always the kick it up move
        return this[0].NewInstance();
    }

    /// <summary>
    /// Gets the active and on deck moves for the specified time.  If a move is being removed make sure to set
    /// values to null in the move ref.
    /// </summary>
    /// <param name='playTime'>
    /// Time.
    /// </param>
    /// <param name='activeMove'>
    /// Returns active move for that time. If there is nothing active, returns null.
    /// </param>
    /// <param name='onDeckMove'>
    /// Returns on deck move for that time.  If there is nothing on deck, returns null.
    /// </param>
    public void ActiveAndOnDeckMovesAt(float playTime, int level, out DLMoveRef activeMove, out DLMoveRef onDeckMove)
    {
        int onDeckIx = -1;
        int activeIx = -1;
        activeMove = null;
        onDeckMove = null;

        // First pass finds the earliest move whose start-to-end window contains playTime; the
        // entry after it becomes on deck. Removed moves still count here so their slot stays
        // occupied.
        for (int i = 0; i < m_moves.Count; i++)
        {
            DLTimelineMoveHolder holder = m_moves[i];
            if (holder == null)
            {
                continue;
            }
            DLMoveModel curr = holder.Move;
            
            if (playTime >= curr.MoveEndTime)
            {
                // past this move, on to next
                continue;
            }
            if (playTime >= curr.MoveStartTime)
            {
                activeIx = i;
                if (i + 1 < m_moves.Count)
                {
                    onDeckIx = i + 1;
                    break;
                }
                else
                {
                    // don't bother looking for the on deck
                    onDeckIx = -1;
                    break;
                }
            }
        }

        // Only when nothing is active: picks the first not-yet-started move whose on-deck window
        // has opened. The indexer skips removed moves.
        if (activeIx == -1 && onDeckIx == -1)
        {
            for (int i = 0; i < m_moves.Count; i++)
            {
                DLMoveModel curr = this[i];
                if (curr == null)
                {
                    continue;
                }
                // if we're here, none were active which means move is either on deck or
                // somewhere in the future - or PlaytTime < OnDeckStartTime
                if (playTime >= curr.MoveStartTime)
                {
                    continue;
                }
                if (playTime >= curr.OnDeckStartTime)
                {
                    onDeckIx = i;
                    break;
                }
            }
        }
        
        // A removed move yields null rather than shifting to a neighbour, so a cleared slot plays
        // as empty. E.g. A runs 10-20 s and B runs 20-30 s: at 15 s A is active and B on deck.
        activeMove = activeIx != -1 && !m_moves[activeIx].Removed ?  new DLMoveRef(level, activeIx) : null;
        onDeckMove = onDeckIx != -1 && !m_moves[onDeckIx].Removed ? new DLMoveRef(level, onDeckIx) : null;
    }
    
    /// <summary>
    /// Marks the move instead of deleting it, so indices already held in DLMoveRefs keep pointing
    /// at the same slots.
    /// </summary>
    public void ClearMoveAtIndex(int ix)
    {
        var holder = GetMoveHolder(ix);
        if (holder != null)
        {
            holder.Removed = true;
        }
    }
    
    /// <summary>
    /// Out of range or removed gives null.
    /// </summary>
    public DLMoveModel GetMoveAt(int ix)
    {
        var holder = GetMoveHolder(ix);
        return holder != null && !holder.Removed ? holder.Move : null;
    }
    
    private DLTimelineMoveHolder GetMoveHolder(int ix)
    {
        if (ix < 0 || ix >= m_moves.Count)
        {
            return null;
        }
        return m_moves[ix];
    }

    /// <summary>
    /// The first move goes on deck at beat 1 and starts at m_startBeat unless a start is already
    /// set. Each later move goes on deck when the previous one starts, and starts the beat after it
    /// ends. E.g. with start 17 and a first move ending on 32, the second move is on deck at 17 and
    /// starts at 33. The last move must be present, not removed.
    /// </summary>
    public void Add(DLMoveModel move)
    {
        if (m_moves.Count == 0)
        {
            move.OnDeckStartBeat = 1;
            if (move.MoveStartsOnBeat == 0)
            {
                move.MoveStartsOnBeat = m_startBeat;
            }
        }
        else
        {
            DLMoveModel last = this[m_moves.Count - 1];
            move.OnDeckStartBeat = last.MoveStartsOnBeat;
            move.MoveStartsOnBeat = last.MoveEndsOnBeat + 1;
        }
        m_moves.Add(new DLTimelineMoveHolder(move));
    }

    public int StartBeat { get { return m_startBeat; } }
    
    /// <summary>
    /// replaces the first move that starts after onDeckStartBeat with the new move; the new move takes over
    /// the replaced move's start beat and on deck start beat
    /// 
    /// if the new move covers a different number of beats than the replaced move, the moves it covers are
    /// dropped and a new instance of the move it ends in is inserted after it to cover the remaining beats
    /// </summary>
    /// <param name='newMove'>
    /// Move description
    /// </param>
    public void ReplaceBeats(int level, DLMoveModel newMove, int onDeckStartBeat)
    {
        // no difference here; interface just exists for testing
        ReplaceBeats(newMove, onDeckStartBeat);
    }
    public void ReplaceBeats(DLMoveModel newMove, int onDeckStartBeat)
    {
        // Edits a copy and swaps it in at the end. Reading m_moves[i] while editing newMoves stays
        // consistent only because the loop stops at the first change.
        var newMoves = new List<DLTimelineMoveHolder>(m_moves);
        
        // find the move that we need to replace, insert the new move, and fill the beat(s)
        // by inserting a new move (a replica of the existing move)
        for (int i = 0; i < newMoves.Count; i++)
        {
            DLTimelineMoveHolder holder = m_moves[i];
            if (holder == null)
            {
                continue;
            }
            DLMoveModel move = holder.Move;
            // <= keeps a move that starts on the on-deck beat itself; only moves starting strictly
            // after it are replaced.
            if (move.MoveStartsOnBeat <= onDeckStartBeat)
            {
                // skip forward until we find the first move that begins after the
                // on deck start beat
                continue;
            }
            
            DLMoveModel oldMove = move;
            newMove.MoveStartsOnBeat = oldMove.MoveStartsOnBeat;
            newMove.OnDeckStartBeat = oldMove.OnDeckStartBeat;
            // Beats are copied before Init, so the end-beat comparison below sees the new move
            // placed at the old move's start.
            newMove.Init();
            if (oldMove.MoveEndsOnBeat == newMove.MoveEndsOnBeat)
            {
                // new move covers the same beats with respect to the new move; replace it easily
                // and move on
                newMoves[i] = new DLTimelineMoveHolder(newMove);
            }
            else
            {
                // newmove takes up different amount of beats/time than the move it is replacing; insert
                // it, drop the moves it covers, and dupe a new move of the move it ends in to cover the
                // beats not covered by the new move
                newMoves.Insert(i, new DLTimelineMoveHolder(newMove));
                // Drops each following move that ends within the new move's span, starting with
                // the old move, which now sits at i+1. Stops at the first move that runs past the
                // new move.
                while (i + 1 < newMoves.Count && newMoves[i + 1].Move.MoveEndsOnBeat <= newMove.MoveEndsOnBeat)
                {
                    newMoves.RemoveAt(i + 1);
                }
                // The new move reaches past every remaining move, so there is nothing left to
                // fill.
                if (i + 1 == newMoves.Count)
                {
                    break;
                }
                // Example: the new move covers 33-40 and the old move covers 33-48, with a 4-beat
                // length. The filler is on deck at 33, starts at 41, and itrs = ceil((48+1-41)/4)
                // = 2, so it ends on 48. Rounding up can carry the filler past the old end: a
                // start of 42 would give ceil(7/4) = 2, ending on 49. Later moves keep their
                // beats.
                oldMove = newMoves[i + 1].Move;
                DLMoveModel filler = oldMove.NewInstance();
                filler.OnDeckStartBeat = newMove.MoveStartsOnBeat;
                filler.MoveStartsOnBeat = newMove.MoveEndsOnBeat + 1;
                // set the ItrsOverride explicitly instead of using SetMoveItrs, because by default,
                // moveitrs are calculated by looking at the beats present in the DTO,
                // which since we've configured the movestartsonbeats and such should be present
                filler.MoveItrs = UnityEngine.Mathf.CeilToInt((oldMove.MoveEndsOnBeat + 1 - filler.MoveStartsOnBeat) / (float) filler.MoveBeatLen);
                filler.Init();
                newMoves[i + 1] = new DLTimelineMoveHolder(filler);
            }
            break;
        }

        m_moves = newMoves;
    }
    
    public int Count
    {
        get
        {
            return m_moves.Count;
        }
    }
    
    /// <summary>
    /// inits all the DLMoveModels in this Timeline (since it is constructed by the factory, 
    /// but never initialized).  
    /// </summary>
    public void InitAll()
    {
        // Reads holders directly, so removed moves are inited too.
        foreach (DLTimelineMoveHolder holder in m_moves)
        {
            holder.Move.Init();
        }
    }

    /// <summary>
    /// The getter hides removed moves as null. The setter wraps the value in a new holder, which
    /// makes the slot un-removed.
    /// </summary>
    public DLMoveModel this[int i]
    {
        get
        {
            var holder = m_moves[i];
            if (holder == null || holder.Removed)
            {
                return null;
            }
            return holder.Move;
        }
        set
        {
            m_moves[i] = new DLTimelineMoveHolder(value);    
        }
    }
}
