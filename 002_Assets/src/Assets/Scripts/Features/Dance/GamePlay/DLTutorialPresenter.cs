using UnityEngine;

/** 
    The first play's tutorial: tells how to play while the first move is on deck.
*/
public class DLTutorialPresenter : MonoBehaviour
{
    private static readonly string TUTORIAL_TEXT =
        "Tap the circles on the beat, swipe along the arrows. Fill the meter, then Kick It Up!";

    public LLLabelPlacement m_tutorialLabel;

    private DLGamePlayModel m_model;
    private bool m_bound;

    public DLGamePlayModel Model
    {
        set { m_model = value; }
    }

    public void Reset()
    {
        m_bound = false;
        m_tutorialLabel.ManagedObject.Hide(true);
    }

    public void Bind()
    {
        m_bound = true;
    }

    public void Go()
    {
        m_tutorialLabel.ManagedObject.Text = TUTORIAL_TEXT;
        m_tutorialLabel.ManagedObject.Hide(false);
    }

    public void Unbind()
    {
        Reset();
    }

    private void Update()
    {
        if (m_bound && m_model.ActiveMove != null)
        {
            Unbind();
        }
    }
}
