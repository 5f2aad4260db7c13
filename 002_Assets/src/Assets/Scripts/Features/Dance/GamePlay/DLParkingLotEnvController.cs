/*
 * Changes the parking-lot scene to match kick-it-up levels. Reset sets the NPCs to idle, the sky
 * tint to mid-grey, the lights to a narrow intensity range and shows no level objects. Kickup
 * starts a 0.4-second coroutine that darkens the sky to black while a glow pulses up and back
 * down; it then enables level objects, widens the light range and switches NPC animations.
 * ShowLevels reads the model given to InitWith whenever m_levels is set, so InitWith has to run
 * first. NPC animation speed follows the song's BPM / 90.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/** 
	Controls the parking lot.
*/
public class DLParkingLotEnvController : MonoBehaviour 
{
    // --------------------------------------------------
    // MEMBERS
    // --------------------------------------------------

    public DLCameraController m_cameraController;
    public GlowEffect m_glowEffect;
    public DLLightsPresenter m_lightsPresenter;

    public Animation[] m_standingNpcs;
    public Animation[] m_sittingNpcs;
    public DLSkyBoxController m_skyBox;
    public Transform m_cameraDefault;
    public Transform m_cameraFrom;
    public Transform m_cameraTo;
    public DLKickItUpLevel[] m_levels;

    /// <summary>
    /// Set by Kickup, cleared by Reset, and read through IsKickedUp.
    /// </summary>
    private bool m_kickedUp = false;
    private DLGamePlayModel m_gamePlayModel;
    public Vector3 m_lightBoxInitPos = new Vector3(0, 1, -130);
    public Vector3 m_lightBoxActivePos = new Vector3(0, 1, 10);
    /// <summary>
    /// Static value written by ShowLevels and reset to 0 by Reset.
    /// </summary>
    public static float LIGHT_SEQ_PROB = 0;


    // --------------------------------------------------
    // API
    // --------------------------------------------------
    
    public void InitWith(DLGamePlayModel gpModel)
    {
        m_gamePlayModel = gpModel;
    }

    private float AnimSpeed
    {
        // For example, 135 BPM gives 1.5× animation speed.
        get { return ServiceLocator.Get.GetService<DLGamePlayModel>().BPM / 90f; }
    }

    private void Play(Animation a, string clipName, float speed)
    {
        // PlayNow starts a 0.3 s crossfade at once. The returned state can be null, so speed is
        // set only when there is one.
        AnimationState s = a.CrossFadeQueued(clipName, 0.3f, QueueMode.PlayNow);
        if (s != null)
        {
            s.speed = speed;
        }
    }
    
    public void Reset()
    {
        m_kickedUp = false;
        m_glowEffect.enabled = false;
        m_lightsPresenter.m_minIntensity = 0.5f;
        m_lightsPresenter.m_intensityRange = 0.2f;
        
        float speed = AnimSpeed;
        
        for (int i = 0; i < m_standingNpcs.Length; i++)
        {
            Play(m_standingNpcs[i], "standing_idle", speed);
        }
        
        for (int i = 0; i < m_sittingNpcs.Length; i++)
        {
            Play(m_sittingNpcs[i], "sitting_idle", speed);
        }
        
        m_cameraController.GoToPos(0);
        m_skyBox.SkyBoxTintColor = new Color(0.5f, 0.5f, 0.5f, 0.5f);
        LIGHT_SEQ_PROB = 0f;

        // ShowLevels(0) also turns the lights on and sets LIGHT_SEQ_PROB to 0.
        ShowLevels(0);
    }
    
    public void ShowGameOver()
    {
        float speed = AnimSpeed;
        
        ShowLevels(0);
        
        // Indexes three standing NPCs and two sitting NPCs directly, so the arrays need at least
        // those lengths; the level coroutines do the same.
        Play(m_standingNpcs[0], "standing_fist_pump", speed);
        Play(m_standingNpcs[1], "standing_fist_pump", speed);
        Play(m_standingNpcs[2], "standing_fist_pump", speed);
        Play(m_sittingNpcs[0], "sitting_fist_pump", speed);
        Play(m_sittingNpcs[1], "sitting_fist_pump", speed);
    }
    
    public bool IsKickedUp
    {
        get { return m_kickedUp; }
    }
    
    /// <summary>
    /// Levels 2, 3 and 4 each have their own coroutine; every other value goes to DoLevel5Plus.
    /// </summary>
    public void Kickup(int level)
    {
        m_kickedUp = true;
        if (level == 2)
        {
            StartCoroutine(DoLevel2());
        }
        else if (level == 3)
        {
            StartCoroutine(DoLevel3());
        }
         else if (level == 4)
        {
            StartCoroutine(DoLevel4());
        }
        else {
            // 5 and above
            StartCoroutine(DoLevel5Plus(level));
        }
    }

    private IEnumerator DoLevel2()
    {
        float animTime = 0.4f;
        float endTime = Time.time + animTime; 
        m_glowEffect.enabled = true;
        Color skyTint = m_skyBox.SkyBoxTintColor;
        while(Time.time < endTime)
        {
            // Estimates the frames left from the last frame's duration and moves the tint that
            // fraction of the way to black. For example, 0.2 s left at 0.02 s per frame gives 10
            // frames, so the tint moves 1/10 of the remaining distance.
            float frames = (endTime - Time.time) / Time.deltaTime;
            skyTint += (Color.black - skyTint) / frames;
            m_skyBox.SkyBoxTintColor = skyTint;

            // pct runs from 0 to 1 over the transition. glowPct is a triangle that peaks at 1 when
            // pct is 0.5, so intensity peaks at 3; pct 0.25 gives an intensity of 1.5.
            float pct = 1f - ((endTime - Time.time) / animTime);
            float glowPct = 2f * ((pct < 0.5f) ? pct : 1f - pct);
            m_glowEffect.glowIntensity = 3f * glowPct;

            // Resumes once per frame, after rendering.
            yield return new WaitForEndOfFrame();
        }

        // The loop can end before the tint is fully black, so the tint is snapped to black below
        // once the glow is turned off.
        m_glowEffect.enabled = false;
        ShowLevels(1);
        m_skyBox.SkyBoxTintColor = Color.black;
        // The lights now vary from 0.3 up to 0.7 instead of the reset values of 0.5 and 0.2.
        m_lightsPresenter.m_minIntensity = 0.3f;
        m_lightsPresenter.m_intensityRange = 0.4f;
        
        float speed = AnimSpeed;
        
        Play(m_standingNpcs[0], "standing_head_thump", speed);
        Play(m_standingNpcs[1], "standing_head_thump", speed);
        Play(m_standingNpcs[2], "standing_head_thump", speed);
        Play(m_sittingNpcs[0], "sitting_head_thump", speed);
        Play(m_sittingNpcs[1], "sitting_head_thump", speed);
    }
    
    private IEnumerator DoLevel3()
    {
        
        float animTime = 0.4f;
        float endTime = Time.time + animTime; 
        m_glowEffect.enabled = true;
        Color skyTint = m_skyBox.SkyBoxTintColor;
        while(Time.time < endTime)
        {
            float frames = (endTime - Time.time) / Time.deltaTime;
            skyTint += (Color.black - skyTint) / frames;
            m_skyBox.SkyBoxTintColor = skyTint;

            float pct = 1f - ((endTime - Time.time) / animTime);
            float glowPct = 2f * ((pct < 0.5f) ? pct : 1f - pct);
            m_glowEffect.glowIntensity = 3f * glowPct;

            yield return new WaitForEndOfFrame();
        }
        m_glowEffect.enabled = false;
        // Level 3 enables level objects 0–2 and widens the light range to 0.1 + 0.75.
        ShowLevels(2);
        m_skyBox.SkyBoxTintColor = Color.black;

        m_lightsPresenter.m_minIntensity = 0.1f;
        m_lightsPresenter.m_intensityRange = 0.75f;
        
        float speed = AnimSpeed;
        
        Play(m_standingNpcs[0], "standing_fist_pump", speed);
        Play(m_standingNpcs[1], "standing_hand_clap", speed);
        Play(m_standingNpcs[2], "standing_hand_clap", speed);
        Play(m_sittingNpcs[0], "sitting_fist_pump", speed);
        Play(m_sittingNpcs[1], "sitting_hand_clap", speed);
    }

    private IEnumerator DoLevel4()
    {
        float animTime = 0.4f;
        float endTime = Time.time + animTime; 
        m_glowEffect.enabled = true;
        Color skyTint = m_skyBox.SkyBoxTintColor;
        while(Time.time < endTime)
        {
            float frames = (endTime - Time.time) / Time.deltaTime;
            skyTint += (Color.black - skyTint) / frames;
            m_skyBox.SkyBoxTintColor = skyTint;

            float pct = 1f - ((endTime - Time.time) / animTime);
            float glowPct = 2f * ((pct < 0.5f) ? pct : 1f - pct);
            m_glowEffect.glowIntensity = 3f * glowPct;

            yield return new WaitForEndOfFrame();
        }
        m_glowEffect.enabled = false;
        // Level 4 enables level objects 0–3, with a light range of 0.1 + 0.85 and fist pumps for
        // all five NPCs.
        ShowLevels(3);
        m_skyBox.SkyBoxTintColor = Color.black;
        m_lightsPresenter.m_minIntensity = 0.1f;
        m_lightsPresenter.m_intensityRange = 0.85f;
        
        float speed = AnimSpeed;
        
        Play(m_standingNpcs[0], "standing_fist_pump", speed);
        Play(m_standingNpcs[1], "standing_fist_pump", speed);
        Play(m_standingNpcs[2], "standing_fist_pump", speed);
        Play(m_sittingNpcs[0], "sitting_fist_pump", speed);
        Play(m_sittingNpcs[1], "sitting_fist_pump", speed);
    }
    
    private IEnumerator DoLevel5Plus(int level)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::DoLevel5Plus()");
        float animTime = 0.4f;
        float endTime = Time.time + animTime; 
        m_glowEffect.enabled = true;
        Color skyTint = m_skyBox.SkyBoxTintColor;
        while(Time.time < endTime)
        {
            float frames = (endTime - Time.time) / Time.deltaTime;
            skyTint += (Color.black - skyTint) / frames;
            m_skyBox.SkyBoxTintColor = skyTint;

            float pct = 1f - ((endTime - Time.time) / animTime);
            float glowPct = 2f * ((pct < 0.5f) ? pct : 1f - pct);
            m_glowEffect.glowIntensity = 3f * glowPct;

            yield return new WaitForEndOfFrame();
        }
        m_glowEffect.enabled = false;
        // Shows level − 1 objects; for example, level 6 enables indices 0–5.
        ShowLevels(level - 1);
        m_skyBox.SkyBoxTintColor = Color.black;
        m_lightsPresenter.m_minIntensity = 0.1f;
        m_lightsPresenter.m_intensityRange = 0.85f;
        
        float speed = AnimSpeed;
        
        Play(m_standingNpcs[0], "standing_fist_pump", speed);
        Play(m_standingNpcs[1], "standing_fist_pump", speed);
        Play(m_standingNpcs[2], "standing_fist_pump", speed);
        Play(m_sittingNpcs[0], "sitting_fist_pump", speed);
        Play(m_sittingNpcs[1], "sitting_fist_pump", speed);
    }
    
    /// <summary>
    /// Enables each level object whose index is at most max, so max 0 still enables index 0.
    /// </summary>
    private void ShowLevels(int max)
    {
        if (m_levels != null)
        {
            for (int i = 0; i < m_levels.Length; i++)
            {
                DLKickItUpLevel l = m_levels[i];
                // Effect amount is max / 5 clamped to 0.7. For example, max 2 gives 0.4, while max
                // 4 gives 0.8, which is clamped to 0.7.
                float pct = Mathf.Clamp((float)max / 5f, 0f, 0.7f);
                
                l.EnableLevel(max >= i, m_gamePlayModel.BeatTimeModel, pct);
            }
        }

        // The lights are on only at max 0. LIGHT_SEQ_PROB is max / 3 capped at 0.8, so max 1 gives
        // about 0.33 and max 3 gives 0.8.
        m_lightsPresenter.LightsOn(max == 0);
        LIGHT_SEQ_PROB = Mathf.Clamp((float)max / 3f, 0f, 0.8f);
    }


}
