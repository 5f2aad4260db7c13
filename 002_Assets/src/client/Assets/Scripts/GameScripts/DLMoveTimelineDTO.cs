using LitJson;

/// <summary>
/// DTO for describing a timeline of moves, including order of moves, number of itrs for each move, 
/// and the start beat of the timeline
/// </summary>
public class DLMoveTimelineDTO : JsonWriteable
{
    public DLMoveTimelineMoveDTO[] Moves
    {
        get;
        set;
    }
    
    /// <summary>
    /// 17 matches the default in DLChoreographyLevel's parameterless constructor.
    /// </summary>
    private int m_startBeat = 17;       // first 16 beats is for on deck move
    /// <summary>
    /// the first beat of the timeline
    /// </summary>
    public int StartBeat
    {
        get
        {
            return m_startBeat;
        }
        set
        {
            // Clamped so a timeline never starts before beat 1; an input of 0 or below becomes 1.
            m_startBeat = UnityEngine.Mathf.Clamp(value, 1, int.MaxValue);
        }
    }
    
    public void WriteJson(JsonWriter w)
    {
        w.WriteObjectStart();
        JsonUtil.WriteProp("StartBeat", StartBeat, w);
        JsonUtil.WriteArrayProp("Moves", Moves, w);
        w.WriteObjectEnd();
    }
}
