/*
 * Pulses a group of light meshes in time with the beat clock. InitWith builds one wrapper per
 * active renderer, paired with the inactive renderer at the same index, and starts every light
 * off. On each new beat, Update turns each light on at random with LightProbability and usually
 * picks a new random tint. Every frame it scales the playing lights and fades the tint alpha as
 * the beat progresses, writing the tint to the first renderer's shared material. DLLightGroupLight
 * keeps each renderer pair in opposite enabled states and caches its scale axis.
 */
using UnityEngine;
using System;

public class DLLightGroup : MonoBehaviour
{
    public MeshRenderer[] m_activeRenderers;
    public MeshRenderer[] m_inactiveRenderers;
    public Color m_activeColor;
    public Color[] m_colors;
    public DLLightScaleType m_groupScaleType;
    /// <summary>
    /// Only the first successful InitWith builds lights; later calls just replace the beat clock.
    /// </summary>
    private bool m_init;
    private DLBeatTimeModel m_beatTime;
    /// <summary>
    /// Last beat acted on. It starts at 0, so beat 0 itself triggers no change.
    /// </summary>
    private int m_beatNum;
    private float m_lightProbability = 0.5f;
    private Material groupSharedMaterial;


    private DLLightGroupLight[] m_lights;

	public void InitWith(DLBeatTimeModel beatTime)
    {
        m_beatTime = beatTime;
        if (!m_init)
        {
            if (m_activeRenderers == null || m_activeRenderers.Length == 0)
            {
                Debug.LogWarning("[" + Time.time + "] " + GetType() + "::InitWith() no active renderers in list");
                // Returns with m_init false and no lights. Update then does nothing, and the next
                // InitWith tries again.
                return;
            }

            // The whole group shares this one material, so the tint set in Update appears on every
            // renderer that uses it.
            groupSharedMaterial = m_activeRenderers[0].sharedMaterial;

            if (m_colors == null || m_colors.Length == 0)
            {
                m_colors = new Color[3] { DLFeedbackColors.PERFECT, DLFeedbackColors.GOOD, DLFeedbackColors.FAIL };
            }

            NewRandActiveColor();

            DLLightGroupLight[] lights = new DLLightGroupLight[m_activeRenderers.Length];            
            for (int i = 0; i < m_activeRenderers.Length; i++)
            {
                // Active renderers beyond the inactive array's length get no inactive partner.
                lights[i] = new DLLightGroupLight(m_groupScaleType, m_activeRenderers[i], (m_inactiveRenderers != null && m_inactiveRenderers.Length > i) ? m_inactiveRenderers[i] : null);
            }
            m_lights = lights;


            foreach (DLLightGroupLight light in m_lights)
            {
                light.Playing = false;
            }

            m_init = true;
        }
    }

    public float LightProbability
    {
        get { return m_lightProbability; }
        // Kept within 0..1.
        set { m_lightProbability = Mathf.Clamp01(value); }
    }

    public bool Enabled
    {
        get { return enabled; }
        set 
        {
            // Disabling turns each light off, which switches its inactive renderer on, so lights
            // do not freeze lit once Update stops.
            if (!value && m_lights != null)
            {
                foreach (DLLightGroupLight light in m_lights)
                {
                    light.Playing = false;
                }
            }
            enabled = value;
        }
    }

    private void NewRandActiveColor()
    {
        // Only RGB is copied; alpha is set every frame in Update.
        m_activeColor = new Color();
        Color c = m_colors[UnityEngine.Random.Range(0, m_colors.Length)];
        m_activeColor.r = c.r;
        m_activeColor.g = c.g;
        m_activeColor.b = c.b;
    }

    private void Update()
    { 
        if (m_beatTime == null || m_lights == null)
        {
            return;
        }

        if (m_beatTime.CurBeat > m_beatNum)
        {
            m_beatNum = m_beatTime.CurBeat;
            foreach(DLLightGroupLight light in m_lights)
            {
                // Each light is rolled separately, so at 0.5 roughly half the lights play on a
                // beat.
                light.Playing = LightProbability > UnityEngine.Random.value;
            }            

            // About a 90% chance of a new tint per beat.
            if (UnityEngine.Random.value > 0.1f)
            {
                NewRandActiveColor();
            }
        }

        float off = m_beatTime.BeatPctOff;
        // BeatPctOff 0.2 gives pct 0.8, a scale of 1 + 2 times the axis, and alpha 0.86.
        // BeatPctOff 1 gives scale 1 and alpha 0.3.
        float pct = 1f - off;     
       
        foreach (DLLightGroupLight light in m_lights)
        {
            if (light.Playing)
            {
                light.ScaleForPct(pct);
            }
        }

        m_activeColor.a = 0.3f + (pct) * 0.7f;

        groupSharedMaterial.SetColor("_TintColor", m_activeColor);
    }
}

public class DLLightGroupLight
{
    private Vector3? m_scaleVector;
    private MeshRenderer m_activeRenderer;
    private MeshRenderer m_inactiveRenderer;
    private DLLightScaleType m_scaleType;

    public DLLightGroupLight(DLLightScaleType scaleType, MeshRenderer activeRenderer, MeshRenderer inactiveRenderer)
    {
        m_scaleType = scaleType;
        m_activeRenderer = activeRenderer;
        m_inactiveRenderer = inactiveRenderer;
    }

    public bool Playing
    {
        // The active renderer's enabled flag doubles as the playing state.
        get { return m_activeRenderer.enabled; }
        set 
        { 
            m_activeRenderer.enabled = value; 
            if (m_inactiveRenderer != null)
                m_inactiveRenderer.enabled = !value; 
        }
    }

    public void ScaleForPct(float pct)
    {
        Transform lightTrans = m_activeRenderer.transform;
        Vector3 s = GetScaleVector();
        // At pct 1, a uniform light reaches 3.5 times its base scale.
        lightTrans.localScale = Vector3.one + s * (pct * 2.5f);
    }

    private Vector3 GetScaleVector()
    {
        if (!m_scaleVector.HasValue)
        {
            if (m_scaleType == DLLightScaleType.UNIFORM)
            {
                m_scaleVector = Vector3.one;
            }
            else
            {
                // World up expressed in local axes. It is computed once and cached, so later
                // rotation does not change it.
                m_scaleVector = m_activeRenderer.transform.InverseTransformDirection(Vector3.up).normalized;
            }
        }
        return m_scaleVector.Value;
    }
}
