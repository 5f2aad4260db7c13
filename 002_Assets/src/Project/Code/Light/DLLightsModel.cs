/*
 * Lights model that passes the gameplay model's beat offset straight through, unchanged, as its
 * own property.
 */
using UnityEngine;

public class DLLightsModel : Model
{

    private DLGamePlayModel m_gamePlayModel;

    public DLLightsModel(DLGamePlayModel gpModel)
    {
        m_gamePlayModel = gpModel;
    }

    public float BeatPctOff
    {
        get { return m_gamePlayModel.BeatPctOff; }
    }
}
