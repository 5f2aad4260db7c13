using LitJson;

/// <summary>
/// choreography for a level, that is, the data behind what move comes after which
/// </summary>
public class DLMoveTimelineChoreographyDTO : JsonWriteable
{
    public DLMoveTimelineDTO[] MoveTimelines
    {
        get;
        set;
    }
    
    public void WriteJson(JsonWriter w)
    {
        w.WriteObjectStart();
        // Writes one entry per level; BuildTimeline adds levels in this same array order.
        JsonUtil.WriteArrayProp("MoveTimelines", MoveTimelines, w);
        w.WriteObjectEnd();
    }
}
