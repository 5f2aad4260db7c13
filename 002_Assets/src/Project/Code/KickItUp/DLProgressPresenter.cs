using UnityEngine;
using System;

/** 
    Fills the Kick It Up meter with the progress towards the next challenge.
*/
public class DLProgressPresenter : MonoBehaviour
{
    public UIProgressBar m_progressBar;

    private DLProgressModel m_model;

    public void Reset()
    {
        m_progressBar.Value = 0f;
    }

    public void GoWith(DLProgressModel model)
    {
        m_model = model;
        m_model.ProgressUpdated += OnProgressUpdated;
        m_model.WasReset += OnWasReset;
        m_progressBar.Value = m_model.Progress;
    }

    public void Hide(bool tf)
    {
        m_progressBar.Hide(tf);
    }

    public void Unbind()
    {
        if (m_model != null)
        {
            m_model.ProgressUpdated -= OnProgressUpdated;
            m_model.WasReset -= OnWasReset;
            m_model = null;
        }
    }

    private void OnProgressUpdated(object sender, ValueUpdatedEventArgs<float> args)
    {
        m_progressBar.Value = m_model.Progress;
    }

    private void OnWasReset(object sender, EventArgs args)
    {
        m_progressBar.Value = m_model.Progress;
    }
}
