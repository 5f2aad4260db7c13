using System.Collections.Generic;

public class DLPrototypeMoveModelFactory : DLMoveModelFactory
{
    private Dictionary<string, DLMoveModel> m_prototypes = new Dictionary<string, DLMoveModel>();
    private DLBeatTimeModel m_beatTimeModel;

    public DLPrototypeMoveModelFactory(DLBeatTimeModel beatTimeModel)
    {
        m_beatTimeModel = beatTimeModel;
    }

    public void SetPrototype(DLMoveModel prototype)
    {
        m_prototypes[prototype.MoveId] = prototype;
    }

    public DLMoveModel NewInstanceOfMove(string moveId)
    {
        return m_prototypes[moveId].NewInstance().SetBeatTimeModel(m_beatTimeModel);
    }
}
