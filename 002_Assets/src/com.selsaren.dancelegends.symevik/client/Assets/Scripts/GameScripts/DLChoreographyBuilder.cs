/// <summary>
/// produces DLChoreography, nothing to do with any of the song, skill, or twiddle moves
/// </summary>
public class DLChoreographyBuilder
{
    private DLMoveModelFactory m_moveModelFactory;
    private DLMoveTimelineChoreographyDTO m_choreographyDTO;
    
    public DLChoreographyBuilder(DLSongGamePlayData gamePlayData, DLBeatTimeModel beatTimeModel)
    {
        var moveModelFactory = new DLPrototypeMoveModelFactory(beatTimeModel);

        // MoveDefinitions may be null; in that case no data-driven prototypes are registered.
        if (gamePlayData.MoveDefinitions != null)
        {
            foreach (DLDataDrivenMoveDTO dto in gamePlayData.MoveDefinitions)
            {
                moveModelFactory.SetPrototype(new DLDataDrivenMoveModel(dto));
            }
        }

        m_moveModelFactory = moveModelFactory;
        m_choreographyDTO = gamePlayData.Choreography;
    }
    
    /// <summary>
    /// provides a new instance DLChoreographyImpl every time it is called (create a new instance of 
    /// DLTimelineMove's too, since move models must have their own instance state)
    /// </summary>
    /// <returns></returns>
    public DLChoreography BuildTimeline()
    {
        var result = new DLChoreographyImpl();
        
        // Choreography and its MoveTimelines must be non-null here. Level numbers follow array
        // order.
        foreach (DLMoveTimelineDTO t in m_choreographyDTO.MoveTimelines)
        {
            var choreographyLevel = new DLChoreographyLevel(t.StartBeat);
            foreach (DLMoveTimelineMoveDTO m in t.Moves)
            {
                // Each move is a fresh factory instance, so levels never share move state.
                choreographyLevel.Add(m_moveModelFactory.NewInstanceOfMove(m.MoveId).SetMoveItrs(m.MoveItrs));
            }
            result.AddLevel(choreographyLevel);
        }
        
        return result;
    }
}
