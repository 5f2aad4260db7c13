using System;
using System.Collections.Generic;
using UnityEngine;

/** 
    Shows a ring per gesture result of the active move, coloured by its result, each a little wider.
*/
public class DLMoveFeedbackRingPresenter : MonoBehaviour
{
    public SpritePool m_ringPool;

    private List<PoolableSprite> m_rings = new List<PoolableSprite>();
    private DLMoveFeedbackRingModel m_model;

    public DLMoveFeedbackRingModel Model
    {
        get { return m_model; }
    }

    public void Reset()
    {
        if (m_model != null)
        {
            m_model.RingsUpdated -= OnRingsUpdated;
        }
        ShowRings(new List<DLResult>());
    }

    public void GoWith(DLMoveFeedbackRingModel model)
    {
        m_model = model;
        m_model.RingsUpdated += OnRingsUpdated;
    }

    private void OnRingsUpdated(object sender, EventArgs args)
    {
        ShowRings(m_model.Rings);
    }

    private void ShowRings(List<DLResult> results)
    {
        foreach (PoolableSprite ring in m_rings)
        {
            ring.Delete();
        }
        m_rings.Clear();

        for (int i = 0; i < results.Count; i++)
        {
            PoolableSprite ring = m_ringPool.GetInstance();
            ring.name = "ring-" + (i + 1);
            ring.transform.parent = transform;
            ring.transform.localPosition = Vector3.zero;
            ring.transform.localScale = Vector3.one * (1f + 0.25f * i);
            ring.SetColor(DLGesturePresenterUtil.GestureColorFor(results[i].ResultType));
            m_rings.Add(ring);
        }
    }
}
