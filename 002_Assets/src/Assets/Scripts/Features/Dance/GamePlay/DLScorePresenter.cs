using UnityEngine;

/** 
    Shows the points of the song being played.
*/
public class DLScorePresenter : MonoBehaviour
{
    public LLLabelPlacement m_scoreLabel;

    private DLScoreModel m_model;

    public void Reset()
    {
        m_model = null;
    }

    public void GoWith(DLScoreModel model)
    {
        m_model = model;
    }

    public void Hide(bool tf)
    {
        m_scoreLabel.ManagedObject.Hide(tf);
    }

    public void Unbind()
    {
        m_model = null;
    }

    private void Update()
    {
        if (m_model != null)
        {
            m_scoreLabel.ManagedObject.Text = m_model.Points.ToString();
        }
    }
}
