/*
 * Turns one level's visuals on or off. It toggles the level's renderers and forces a second set of
 * renderers off when enabling. Each light group gets the beat clock, its enabled state and a light
 * probability.
 */
using UnityEngine;

public class DLKickItUpLevel : MonoBehaviour
{
    public MeshRenderer[] m_levelRenderers;
    public MeshRenderer[] m_levelRenderersDisabled;

    public DLLightGroup[] m_levelLightGroups;

    public void EnableLevel(bool tf, DLBeatTimeModel beatTime, float lightProb)
    {
        if (m_levelRenderers != null)
        {
            foreach (MeshRenderer mr in m_levelRenderers)
            {
                if (mr != null)
                {
                    mr.enabled = tf;
                }                
            }
        }

        // The second set is switched off only when enabling; disabling leaves it as it was.
        if (tf && m_levelRenderersDisabled != null)
        {
            foreach (MeshRenderer mr in m_levelRenderersDisabled)
            {
                if (mr != null)
                {
                    mr.enabled = false;
                }
            }
        }

        if (m_levelLightGroups != null)
        {
            foreach (DLLightGroup group in m_levelLightGroups)
            {
                if (group != null)
                {
                    // This runs even when disabling. DLLightGroup builds its lights only on the
                    // first call but always takes the new beat clock.
                    group.InitWith(beatTime);                    
                    group.Enabled = tf;
                    group.LightProbability = lightProb;
                }
            }
        }
    }
}
