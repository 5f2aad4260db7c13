/*
 * Flashes a single light mesh on random beats. Update fetches the beat clock from the gameplay
 * model through the service locator, retrying each frame until it is found. On each new beat it
 * plays with probability LIGHT_SEQ_PROB. A coroutine then scales the mesh along a cached axis and
 * fades its tint until the beat changes. Otherwise the mesh is hidden, unless
 * m_displayWhenInactive keeps it as it is.
 */
using UnityEngine;
using System;
using System.Collections;

public class DLLightSequencer : MonoBehaviour
{
    public MeshRenderer m_lightMesh;
    public bool m_displayWhenInactive;
    public ScaleType m_scaleType;
    private Vector3? m_scaleVector;
    private DLBeatTimeModel m_beatTimeModel;
    private int m_beatNum;

    private bool m_playingBeat;

    public enum ScaleType
    {
        VERTICAL,
        HORIZONTAL,
        UNIFORM
    }

    public bool Enabled
    {
        get { return enabled; }
        set
        {
            // Enabled also shows or hides the mesh. Update returns early while disabled.
            if (m_lightMesh != null)
            {
                m_lightMesh.enabled = value;
            }
            enabled = value;
        }
    }

    private void Update()
    {
        if (m_lightMesh == null || !Enabled)
        {
            return;
        }

        if (m_beatTimeModel == null)
        {
            DLGamePlayModel gpModel = ServiceLocator.Get.GetService<DLGamePlayModel>();
            if (gpModel == null)
            {
                return;
            }
            m_beatTimeModel = gpModel.BeatTimeModel;
        }

        if (m_beatTimeModel != null && m_beatTimeModel.CurBeat > m_beatNum)
        {
            m_beatNum = m_beatTimeModel.CurBeat;            
            // When playing, the mesh is forced on only if m_displayWhenInactive is unset;
            // otherwise its enabled state is left alone.
            if (UnityEngine.Random.value < DLParkingLotEnvController.LIGHT_SEQ_PROB)
            {
                m_playingBeat = true;
                if (!m_displayWhenInactive && !m_lightMesh.enabled)
                {
                    m_lightMesh.enabled = true;
                }

                StartCoroutine(PlayBeat());
            }
            else
            {
                m_playingBeat = false;
                if (!m_displayWhenInactive && m_lightMesh.enabled)
                {
                    m_lightMesh.enabled = false;
                }
            }
        }        
    }

    private IEnumerator PlayBeat()
    {        
        Transform lightTrans = m_lightMesh.transform;
        Vector3 s = GetScaleVector();
        // Reading material gives this renderer its own material instance, so the tint change does
        // not affect other renderers.
        Color tint = m_lightMesh.material.GetColor("_TintColor");               
        // Each coroutine ends once the beat moves on, so at most one keeps scaling after a beat
        // change.
        while (m_playingBeat && m_beatTimeModel.CurBeat == m_beatNum)
        {
            float beatOff = m_beatTimeModel.BeatPctOff;
            // Squared falloff: an offset of 0.5 gives pct 0.25, a scale of 1 + 0.625 times the
            // axis, and alpha 0.475.
            float pct = (1f - beatOff) * (1f - beatOff);

            lightTrans.localScale = Vector3.one + s * (pct * 2.5f);

            tint.a = 0.3f + (pct) * 0.7f;            
            m_lightMesh.material.SetColor("_TintColor", tint);
            

            yield return new WaitForEndOfFrame();
        }

        // The scale is restored when the beat ends or play stops. The tint alpha stays at its last
        // value.
        lightTrans.localScale = Vector3.one;
    }

    
    private Vector3 GetScaleVector()
    {
        if (!m_scaleVector.HasValue)
        {
            if (m_scaleType == ScaleType.UNIFORM)
            {
                m_scaleVector = Vector3.one;
            }
            else
            {
                // HORIZONTAL uses world right and VERTICAL uses world up, each converted to local
                // axes and cached on first use.
                m_scaleVector = m_lightMesh.transform.InverseTransformDirection(m_scaleType == ScaleType.HORIZONTAL ? Vector3.right : Vector3.up).normalized;
            }
        }
        return m_scaleVector.Value;
    }
}
