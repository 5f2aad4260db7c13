using UnityEngine;
using System;

/** 
    Shows the score multiplier ("x4") that the Kick It Up level gives.
*/
public class DLScoreMultiplierPresenter : MonoBehaviour
{
    public LLLabelPlacement m_multiplierLabel;

    private DLScoreMultiplierModel m_model;

    public void Reset()
    {
        m_multiplierLabel.ManagedObject.Text = "";
    }

    public void InitWith(DLGamePlayModel gpModel, DLScoreMultiplierModel model)
    {
        m_model = model;
        m_model.ScoreMultiplierUpdated += OnScoreMultiplierUpdated;
        m_model.WasReset += OnWasReset;
        ShowMultiplier();
    }

    public void Hide(bool tf)
    {
        m_multiplierLabel.ManagedObject.Hide(tf);
    }

    public void Unbind()
    {
        if (m_model != null)
        {
            m_model.ScoreMultiplierUpdated -= OnScoreMultiplierUpdated;
            m_model.WasReset -= OnWasReset;
            m_model = null;
        }
    }

    private void OnScoreMultiplierUpdated(object sender, ValueUpdatedEventArgs<int> args)
    {
        ShowMultiplier();
    }

    private void OnWasReset(object sender, EventArgs args)
    {
        ShowMultiplier();
    }

    private void ShowMultiplier()
    {
        m_multiplierLabel.ManagedObject.Text = "x" + m_model.ScoreMultiplier;
    }
}
