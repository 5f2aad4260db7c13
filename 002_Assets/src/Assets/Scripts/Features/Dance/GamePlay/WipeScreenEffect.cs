/*
 * Plays a glow pulse over a given duration: the glow is enabled, its intensity rises linearly to 3
 * at the midpoint and falls back, and the glow is then disabled.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/** 
	Simple screen wipe effect using glow.
*/
public class WipeScreenEffect : MonoBehaviour 
{
    // --------------------------------------------------
    // MEMBERS
    // -------------------------------------------------
    
    public GlowEffect m_glowEffect;
    
    // --------------------------------------------------
    // API
    // --------------------------------------------------
    
    public void WipeScreen(float dur)
    {
        StartCoroutine(DoWipeScreen(dur));
    }
    
    private IEnumerator DoWipeScreen(float dur)
    {
        float endTime = Time.time + dur;
        m_glowEffect.enabled = true;
        
        while (Time.time < endTime)
        {
            // pct runs from 0 to 1. For example, with dur 0.3, at 0.075 s pct is 0.25 and the
            // intensity is 1.5.
            float pct = 1f - ((endTime - Time.time) / dur);
            float glowPct = 2f * ((pct < 0.5f) ? pct : 1f - pct);
            m_glowEffect.glowIntensity = 3f * glowPct;
            yield return new WaitForEndOfFrame();
        }
        
        // The loop may end before the intensity reaches 0, so disabling the glow here ends the
        // effect.
        m_glowEffect.enabled = false;
        yield break;
    }
}
