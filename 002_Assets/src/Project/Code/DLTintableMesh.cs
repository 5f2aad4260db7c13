/*
 * Sets the alpha of a tint color on chosen material slots of several mesh renderers. It maps a 0–1
 * percentage linearly onto a min–max alpha range.
 */
using UnityEngine;


public class DLTintableMesh : MonoBehaviour
{
    public MeshRenderer[] m_renderers;
    public int[] m_materialIndexes = new int[] { 1 };

    public string m_colorPropName = "_TintColor";
    public float m_minAlpha = 0.2f;
    public float m_maxAlpha = 0.6f;  

    public void DisplayAtPct(float pct)
    {
        DisplayAtPct(pct, m_minAlpha, m_maxAlpha);
    }

    public void DisplayAtPct(float pct, float minAlpha, float maxAlpha)
    {
        foreach (MeshRenderer mr in m_renderers)
        {
            if (mr == null) continue;

            // The value is clamped after mapping. With 0.2 and 0.6, pct 0.5 gives 0.4, and pct 3
            // gives 1.4, which clamps to 1.
            float alpha = Mathf.Clamp(minAlpha + (pct * (maxAlpha - minAlpha)), 0f, 1f);
            
            // These are shared materials, so the new alpha shows on every renderer that uses the
            // same material asset.
            Material[] mats = mr.sharedMaterials;
            for (int a=0; a < m_materialIndexes.Length; a++)
            {                
                int ind = m_materialIndexes[a];
                // Slot indexes at or beyond the renderer's material count are skipped.
                if (mats.Length > ind)
                {
                    Material mat = mats[ind];
                    Color c = mat.GetColor(m_colorPropName);
                    c.a = alpha;
                    mat.SetColor(m_colorPropName, c);
                    mr.sharedMaterials[ind] = mat;
                }
            }
        }
    }
}
