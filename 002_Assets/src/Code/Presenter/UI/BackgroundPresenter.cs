/*
 * Runs the animated background in two modes: a resting state with the looping speaker animation,
 * and a timed intro started alongside the intro clip. PlayIntro starts Intro, which sets the
 * opening layout, starts the music and then runs eight stage coroutines one after another. Each
 * stage stamps m_introStageStartTime from MusicTime and redraws once a frame until IntroStagePct
 * for its index reaches 1, pulsing the speakers to the nearest entry of m_introBeats. StopIntro
 * halts all coroutines and the music and resets the intro objects, and PlayBkgNormal adds the
 * resting layout on top.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BackgroundPresenter : MBGenericViewComponentPresenter<DefaultModel,BackgroundView>
{		
	public AudioSource	m_audioSource;
	
	public AudioClip	m_introMusic;
	
	public ScreenModel m_screenModel;
	
	private float		m_introStartTime;
	private float 		m_introStageStartTime;
	
	/// <summary>
	/// Beat times in milliseconds since Intro began; DrawSpeakersForMusic pulses the speakers when
	/// the clock is within 110 ms of one.
	/// </summary>
	private int[]		m_introBeats = new int[]{627,1011,1387,1787,2187,2595,2995,3403,3795,4203,4611,5011,5411,5811,6211,6651,6843,7051,7220,7410};
	private float[]	m_stageStartTimes;
	
    /// <summary>
    /// Ease tables of 17 samples read by GetInterpValue at 16 even steps of a 0–1 input; INT_SSUp
    /// rises from 0 to 1 and INT_FSDown falls from 1 to 0, and the 17th sample gives index 15 a
    /// right-hand neighbour.
    /// </summary>
    private static readonly float[] INT_SSUp = {0.0f,0.0109262f,0.0432273f,0.0954915f,0.165435f,0.25f,0.345492f,0.447736f,0.552264f,0.654508f,0.75f,0.834565f,0.904508f,0.956773f,0.989074f,1.0f,1.0f};
    private static readonly float[] INT_FSDown = {1.0f,0.895472f,0.792088f,0.690983f,0.593263f,0.5f,0.412215f,0.330869f,0.256855f,0.190983f,0.133975f,0.0864545f,0.0489435f,0.0218524f,0.0054781f,0.0f,0.0f};		
	
	/// <summary>
	/// Seconds per intro stage, indexed by the stage number given to IntroStagePct; stages 0 to 7
	/// add up to 9.68 s, and each may overrun by up to a frame because the next times itself from
	/// its own start.
	/// </summary>
	private static float[] 	m_stageLengths = new float[] {
		0.95f,
		4.65f,
		1.0f,
		0.18f,
		0.2f,
		0.2f,
		1.5f,
		1.0f,
		1.0f,
		2.0f,
	};
	
	public override void Bind ()
	{

	}	
	
	public override void Go ()
	{
		PlayBkgNormal();
	}
	
	public override void Unbind ()
	{
		View.Reset ();
	}
	
	/// <summary>
	/// StopIntro re-activates the black overlay object, so the overlay is hidden only after it; the
	/// rest recentres the background, shows glow and stars at full scale and restarts the looping
	/// speaker animation.
	/// </summary>
	public void PlayBkgNormal()
	{
		StopIntro();
		View.BlackOverlay.Hide(true);
		View.BackgroundTransform.localPosition = Vector3.zero;
		View.Glow.Hide(false);
		View.Stars.Hide(false);
        View.Stars.transform.localScale = Vector3.one;
		View.WhiteFlash.Hide(true);
		View.SpeakerAnimation.PlayAnim();		
	}
	
	/// <summary>
	/// StopAllCoroutines ends Intro and whichever stage it is waiting on, since all were started on
	/// this component; the remaining lines undo what the stages change.
	/// </summary>
	public void StopIntro()
	{
        Reset();
		StopAllCoroutines();
		StopIntroMusic();
		View.BlackOverlay.gameObject.SetActiveRecursively(true);
		View.BackgroundTransform.localPosition = Vector3.zero;
		View.Glow.SetColor(Color.white);
		View.LogoCombined.gameObject.SetActiveRecursively(false);
		View.LogoLyric.gameObject.SetActiveRecursively(false);
		View.LogoLegend.gameObject.SetActiveRecursively(false);
		View.SpeakerAnimation.StopAnim();
		View.WhiteFlash.gameObject.SetActiveRecursively(false);
		View.StartButton.gameObject.SetActiveRecursively(false);
		View.StartButton.SetColor(Color.white);
	}
	
	public void StopIntroMusic()
	{
		if (m_audioSource.isPlaying)
		{
			m_audioSource.Stop();
			m_audioSource.clip = null;
		}
	}			

	public void PlayIntro()
	{
        Reset();	
		StartCoroutine( Intro() );
	}
	
	public void CoverAll(bool tf)
	{
        Reset();	
		View.BlackOverlay.gameObject.SetActiveRecursively(tf);
	}	

	public IEnumerator Intro()
	{
		// The background starts one full screen height below centre, and the clock is stamped in
		// the same frame the music starts.
		View.BackgroundTransform.localPosition = new Vector3(0.0f, -m_screenModel.ScreenHeight, 0.0f);
		m_introStartTime = Time.time;
		
		View.BlackOverlay.gameObject.SetActiveRecursively(true);
		View.Logo.Hide(true);
		View.LogoLyric.gameObject.SetActiveRecursively(false);
		View.LogoLegend.gameObject.SetActiveRecursively(false);
		View.LogoCombined.gameObject.SetActiveRecursively(false);
		View.BlackOverlay.SetColor(Color.white);
		View.Glow.Hide(true);
					
		PlayIntroMusic();
		
	
		View.SpeakerAnimation.StopAnim();
		
		yield return StartCoroutine( IntroStage0() );
		yield return StartCoroutine( IntroStage1() );
		yield return StartCoroutine( IntroStage2() );
		yield return StartCoroutine( IntroStage3() );
		yield return StartCoroutine( IntroStage4() );
		yield return StartCoroutine( IntroStage5() );
		yield return StartCoroutine( IntroStage6() );
		yield return StartCoroutine( IntroStage7() );
		
		View.BlackOverlay.gameObject.SetActiveRecursively(false);
		
		StopIntroMusic();
		
		View.SpeakerAnimation.PlayAnim();
	}
	
	private IEnumerator IntroStage0()
	{
		m_introStageStartTime = MusicTime;
		View.Glow.Hide(true);
		View.StartButton.gameObject.SetActiveRecursively(true);
		View.StartButton.transform.localPosition = new Vector3(0.0f, -3.4f, -3.0f);
		View.BlackOverlay.gameObject.SetActiveRecursively(true);
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);

        View.BlackOverlay.SetColor(blackOverlayColor);

		while (IntroStagePct(0) < 1.0f)
		{
			DrawSpeakersForMusic();
			yield return new WaitForEndOfFrame();
		}			
	}
	
	/// <summary>
	/// Over 4.65 s the background slides up from ScreenHeight / -4.1 to 0 and the start button from
	/// y -2.6 to -1.7 along INT_SSUp, while the stars grow linearly from 0.5 to 0.72, overlay alpha
	/// falls from 1 to 0.4 and button alpha rises from 0.2 to 0.7. Example: ScreenHeight 8.2 gives
	/// a start of -2, and -1 at interpPctDone 0.5.
	/// </summary>
	private IEnumerator IntroStage1()
	{
		m_introStageStartTime = MusicTime;
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		Vector3 speakersPos = Vector3.zero;
		Vector3 starsScale = Vector3.one;
		Vector3 startButtonPos = View.StartButton.transform.localPosition;
		
		float speakerYStart = m_screenModel.ScreenHeight / -4.1f;
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(1)) < 1.0f)
		{
            float interpPctDone = GetInterpValue(INT_SSUp, pctDone);
			speakersPos.y = speakerYStart - (speakerYStart * interpPctDone);
			View.BackgroundTransform.localPosition = speakersPos;
			
			startButtonPos.y = -1.7f - (0.9f - (0.9f * interpPctDone));
			View.StartButton.transform.localPosition = startButtonPos;
			
			float ss = 0.5f + (0.22f * pctDone);
			starsScale.x = ss;
			starsScale.y = ss;
			View.Stars.Hide(false);
			View.Stars.transform.localScale = starsScale;
			
			blackOverlayColor.a = 1.0f- (0.6f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
			DrawSpeakersForMusic();
			View.StartButton.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.2f + (0.5f * interpPctDone)));
			yield return new WaitForEndOfFrame();
		}					
	}
	
	/// <summary>
	/// Over 1 s the glow fades in along INT_SSUp, the stars scale from 0.78 to 1 and overlay alpha
	/// falls from 0.4 to 0.2.
	/// </summary>
	private IEnumerator IntroStage2()
	{
		m_introStageStartTime = MusicTime;
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		View.BackgroundTransform.localPosition = Vector3.zero;
		
		Vector3 starsScale = Vector3.one;
		View.Glow.Hide(false);
		View.StartButton.SetColor(new Color(1.0f, 1.0f, 1.0f, 0.7f));
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(2)) < 1.0f)
		{
			float ss = 0.78f + (0.22f * pctDone);
			starsScale.x = ss;
			starsScale.y = ss;
			View.Stars.transform.localScale = starsScale;
			blackOverlayColor.a = 0.4f- (0.2f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
            float interpPctDone = GetInterpValue(INT_SSUp, pctDone);
			View.Glow.SetColor(new Color(1.0f, 1.0f, 1.0f, interpPctDone));
			DrawSpeakersForMusic();
			yield return new WaitForEndOfFrame();
		}		
	}
	
	private IEnumerator IntroStage3()
	{
		m_introStageStartTime = MusicTime;
		View.Glow.SetColor(Color.white);
		Vector3 starsScale = Vector3.one;
		View.Stars.transform.localScale = starsScale;
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(3)) < 1.0f)
		{						
			blackOverlayColor.a = 0.4f- (0.2f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
			
			DrawSpeakersForMusic();
			
			yield return new WaitForEndOfFrame();
		}						
	}
	
	/// <summary>
	/// Over 0.2 s the lyric logo's rail slides from ScreenWidth / -2.4 to 0 as INT_FSDown falls
	/// from 1 to 0, while the white flash tint goes from 0.7 grey to black.
	/// </summary>
	private IEnumerator IntroStage4()
	{
		m_introStageStartTime = MusicTime;
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		View.WhiteFlash.gameObject.SetActiveRecursively(true);
		View.LogoLyric.gameObject.SetActiveRecursively(true);
		float logoLyricXStart = m_screenModel.ScreenWidth / -2.4f;
		
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(4)) < 1.0f)
		{
			blackOverlayColor.a = 0.4f- (0.2f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
			DrawSpeakersForMusic();
			
			
            float interpPctDone = GetInterpValue(INT_FSDown, pctDone);
			float c = interpPctDone * 0.7f;
			View.WhiteFlash.SetColor(new Color(c,c,c, 1.0f ));
			
			View.LogoLyricRail.localPosition = new Vector3(logoLyricXStart * interpPctDone, 0.0f, 0.0f);
			
			yield return new WaitForEndOfFrame();
		}						
	}
	
	/// <summary>
	/// Mirrors stage 4 for the legend logo coming from ScreenWidth / 2.4, after snapping the lyric
	/// rail to zero.
	/// </summary>
	private IEnumerator IntroStage5()
	{
		m_introStageStartTime = MusicTime;
		View.WhiteFlash.Hide(true);
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		
		View.LogoLegend.gameObject.SetActiveRecursively(true);
		float logoLegendXStart = m_screenModel.ScreenWidth / 2.4f;
		View.LogoLyricRail.localPosition = Vector3.zero;
		
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(5)) < 1.0f)
		{
			blackOverlayColor.a = 0.4f- (0.2f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
			DrawSpeakersForMusic();
			
			
            float interpPctDone = GetInterpValue(INT_FSDown, pctDone);
			float c = interpPctDone * 0.7f;													
			View.WhiteFlash.SetColor(new Color(c,c,c, 1.0f ));
			
			View.LogoLegendRail.localPosition = new Vector3(logoLegendXStart * interpPctDone, 0.0f, 0.0f);
			
			yield return new WaitForEndOfFrame();
		}						
	}

	/// <summary>
	/// Swaps both logos for the combined one and runs the flash tint from 1 to 0 over 1.5 s.
	/// </summary>
	private IEnumerator IntroStage6()
	{
		m_introStageStartTime = MusicTime;
		Color blackOverlayColor = new Color(1.0f, 1.0f, 1.0f, 1.0f);
		View.LogoLyric.gameObject.SetActiveRecursively(false);
		View.LogoLegend.gameObject.SetActiveRecursively(false);
		View.LogoCombined.gameObject.SetActiveRecursively(true);
		View.StartButton.SetColor(Color.white);
		
		float pctDone = 0.0f;
		while ((pctDone = IntroStagePct(6)) < 1.0f)
		{
			blackOverlayColor.a = 0.4f- (0.2f * pctDone);
			View.BlackOverlay.SetColor(blackOverlayColor);
			DrawSpeakersForMusic();
			
			
            float interpPctDone = GetInterpValue(INT_FSDown, pctDone);
			float c = interpPctDone;													
			View.WhiteFlash.SetColor(new Color(c,c,c, 1.0f ));

			yield return new WaitForEndOfFrame();	
		}					
	}
	
	/// <summary>
	/// Removes the overlay, keeps the beat pulse for 1 s, then hands the speakers to their looping
	/// animation.
	/// </summary>
	private IEnumerator IntroStage7()
	{
		m_introStageStartTime = MusicTime;
		View.BlackOverlay.gameObject.SetActiveRecursively(false);
		while (IntroStagePct(7) < 1.0f)
		{
			DrawSpeakersForMusic();
			yield return new WaitForEndOfFrame();
		}
		View.SpeakerAnimation.PlayAnim();
	}
	
	private void PlayIntroMusic()
	{
		m_audioSource.clip = m_introMusic;
		m_audioSource.Play();
	}
	
	/// <summary>
	/// Example: 2.325 s into stage 1 (length 4.65) gives 0.5; any time past the length clamps to 1,
	/// which ends that stage's loop.
	/// </summary>
	private float IntroStagePct(int stage)
	{
		return Mathf.Clamp((MusicTime - m_introStageStartTime) / m_stageLengths[stage], 0.0f, 1.0f);
	}
	
	private float MusicTime
	{
		get{ return Time.time - m_introStartTime; }
	}
	
	/// <summary>
	/// Linear interpolation between neighbouring table entries; a null or empty table returns val
	/// unchanged. Example: val 0.53 gives f 8.48, so interp[8]*0.52 + interp[9]*0.48. Outside 0–1
	/// the index is clamped but the fraction is not, so the result extrapolates.
	/// </summary>
	private float GetInterpValue(float[] interp, float val)
	{
		if (interp==null || interp.Length == 0)
			return val;
		
		float f = val * 16.0f;
		int intPart = Mathf.Clamp((int)f, 0, 15);
		f -= (float)intPart;
		
		return interp[intPart]*(1.0f-f) + interp[intPart+1]*f;
	}
	
	private void DrawSpeakersForMusic()
	{
		// Adding 100 ms makes each pulse peak 100 ms before the listed beat time.
		int elapsedMillis = (int)(MusicTime * 1000.0f) + 100;
		float minDiff = 10000.0f;
		foreach (int beat in m_introBeats)
		{
			int diff = Mathf.Abs(beat-elapsedMillis);
			if (diff < minDiff)
				minDiff = (float)diff;
		}

		// Strength falls linearly from 1 on a beat to 0 at 110 ms away. Example: MusicTime 0.55 s
		// gives 650 ms, 23 ms from beat 627, so about 0.79.
		float speakerPct = 0.0f;
		if (minDiff <= 110.0f)
			speakerPct = 1.0f - (minDiff/110.0f);
		
		View.SpeakerAnimation.DrawSpeakersAtPct(speakerPct);			

	}			
}
