using System;
using System.Collections.Generic;

/** 
    The results of the active move's gestures so far, shown as rings around the move.
*/
public class DLMoveFeedbackRingModel : Model
{
    private List<DLResult> m_rings = new List<DLResult>();

    public event EventHandler RingsUpdated;

    public List<DLResult> Rings
    {
        get { return m_rings; }
    }

    public void AddRing(DLResult result)
    {
        m_rings.Add(result);
        OnRingsUpdated();
    }

    public void ClearRings()
    {
        m_rings.Clear();
        OnRingsUpdated();
    }

    private void OnRingsUpdated()
    {
        if (RingsUpdated != null)
        {
            RingsUpdated(this, EventArgs.Empty);
        }
    }
}
