/*
 * Drives the kick-it-up HUD from model events. It coordinates child presenters for progress, the
 * challenge button and the score multiplier, plays sounds, and runs label coroutines. Go resets
 * the model and then starts the child presenters on it. UpdateForTime forwards to the model only
 * while active, between Go and Unbind, and that is how open challenges time out. Each handler
 * stops this presenter's coroutines before starting its own, so only one label animation runs at a
 * time.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

public class DLKickItUpPresenter : MBGenericViewComponentPresenter<DLKickItUpModel, DLKickItUpView>
{
    public DLProgressPresenter m_progressPresenter;
    public DLKickItUpButtonPresenter m_kickItUpButtonPresenter;
    public DLScoreMultiplierPresenter m_scoreMultiplierPresenter;
    /// <summary>
    /// Defaults to true, which makes OnFailed do nothing. The model still drops the level on
    /// failure regardless.
    /// </summary>
    public bool m_failDisabled = true;
    public DLParkingLotEnvController m_firstPlayKickup;

    public AudioSource m_audioSource;

    private bool m_active;

    public void InitWith(DLKickItUpModel model)
    {
        GoWith(model);
    }
    
    public override void Bind()
    {
        Model.ChallengeIssued += OnChallengeIssued;
        Model.ChallengeDeclined += OnChallengeDeclined;
        Model.WasReset += OnWasReset;
        Model.Failed += OnFailed;
        Model.LevelIncreased += OnLevelIncreased;
    }

    public override void Reset()
    {
        base.Reset();
        m_progressPresenter.Reset();
        m_kickItUpButtonPresenter.Reset();
        m_scoreMultiplierPresenter.Reset();
        m_view.LevelLabel.Hide(true);
    }

    public override void Go()
    {
        m_firstPlayKickup.InitWith(Model.GamePlayModel);

        // Resetting the model raises WasReset. When this presenter is subscribed, that starts the
        // level display.
        Model.Reset();
        m_progressPresenter.GoWith(Model);        

        m_kickItUpButtonPresenter.GoWith(Model);

        m_scoreMultiplierPresenter.InitWith(Model.GamePlayModel, Model);


        m_active = true;  
    }


    public override void Unbind()
    {
        // Stops only coroutines on this component; the child presenters stop their own in Unbind.
        base.StopAllCoroutines();

        Model.ChallengeIssued -= OnChallengeIssued;
        Model.ChallengeDeclined -= OnChallengeDeclined;
        Model.WasReset -= OnWasReset;
        Model.LevelIncreased -= OnLevelIncreased;
        Model.Failed -= OnFailed;

        m_progressPresenter.Unbind();
        m_scoreMultiplierPresenter.Unbind();
        m_kickItUpButtonPresenter.Unbind();

        m_active = false;
    }    

    public void ShowGameOver()
    {
        m_view.LevelLabel.Hide(true);
        m_view.CashingOutLabel.Hide(true);
        m_progressPresenter.Hide(true);
        m_scoreMultiplierPresenter.Hide(true);
    }
    
    private void OnWasReset(object sender, EventArgs args)
    {
        // Cuts off any running label or cool-down coroutine before showing the level again.
        StopAllCoroutines();
        m_firstPlayKickup.Reset();
        m_view.LevelLabel.Hide(true);
        StartCoroutine(DisplayLevel(1f));
    }

    private void OnFailed(object sender, EventArgs args)
    {
        if (!m_failDisabled)
        {
            StopAllCoroutines();
            StartCoroutine(DoFailed());
        }
    }

    private IEnumerator DoFailed()
    {
        // Waits out the 0.5 s cool-down label, then resets the model. That reset raises WasReset
        // and shows the level.
        yield return StartCoroutine(DisplayCoolDown(0.5f));
        Model.Reset();
    }

    public void UpdateForTime()
    {
        if (m_active)
        {
            Model.UpdateForTime();
        }
    }

    private void OnLevelIncreased(object sender, ValueUpdatedEventArgs<int> args)
    {
        StopAllCoroutines();
        m_audioSource.PlayOneShot(m_view.AudioKickItUpChallengeAccepted);
        StartCoroutine(DisplayLevel(1.0f));
    }

    private void OnChallengeDeclined(object sender, ValueUpdatedEventArgs<int> args)
    {
        StopAllCoroutines();
        SlideOutChallenge();
    }

    private void OnChallengeIssued(object sender, EventArgs args)
    {
        // A challenge raised and then closed before this runs does not slide in.
        if (Model.ChallengeActive)
        {
            SlideInChallenge();
        }
    }

    private IEnumerator DisplayCoolDown(float dur)
    {
        float endTime = Time.time + dur;

        m_view.CashingOutLabel.Hide(false);
        m_view.CashingOutLabel.Text = "Cool Down";
        m_view.CashingOutLabel.SetColor(DLFeedbackColors.FAIL);
        while (Time.time < endTime)
        {
            yield return new WaitForEndOfFrame();
        }
        m_view.CashingOutLabel.Hide(true);
    }

    private IEnumerator DisplayLevel(float dur)
    {        
        m_kickItUpButtonPresenter.Hide();
        m_progressPresenter.Hide(false);

        // The label is one-based. The environment kickup runs only from level 2, after at least
        // one accepted challenge.
        int kickItUpLevel = Model.KickItUpLevel + 1;
        if (kickItUpLevel > 1)
        {
            m_firstPlayKickup.Kickup(kickItUpLevel);
        }

        float endTime = Time.time + dur;

        m_view.LevelLabel.Hide(false);
        m_view.LevelLabel.Text = "Level " + kickItUpLevel.ToString();
        m_view.LevelLabel.transform.localScale = Vector3.one;

        while (endTime > Time.time)
        {
            // pct rises from 0 to 1 over dur. pctOff peaks at 1 at the midpoint and falls back to
            // 0. At a quarter of the way through, pctOff is 0.5, the scale is about 1.17, and the
            // color is halfway from white to the perfect color.
            float pct = 1f - Mathf.Clamp((endTime - Time.time)/dur,0f,1f);
            float pctOff = 2f * (pct < 0.5f ? pct : 1f - pct);

            m_view.LevelLabel.transform.localScale = Vector3.one + (Vector3.one/3f) * pctOff;


            Color c = (Color.white * (1f - pctOff)) + (DLFeedbackColors.PERFECT * pctOff);
            m_view.LevelLabel.SetColor(c);

            yield return new WaitForEndOfFrame();
        }

        // The last frame may stop short of pct 1, so the scale is restored explicitly.
        m_view.LevelLabel.transform.localScale = Vector3.one;
        m_view.LevelLabel.Hide(true);
    }   

    private void SlideOutChallenge()
    {
        // The progress bar reappears as the button slides out. It was hidden when the challenge
        // slid in.
        m_progressPresenter.Hide(false);        
        m_kickItUpButtonPresenter.PlayButtonOut();
        m_audioSource.PlayOneShot(m_view.AudioKickItUpChallengeDeclined);
    }

    private void SlideInChallenge()
    {
        // The progress bar is hidden while the challenge button is on screen.
        m_progressPresenter.Hide(true);
        m_kickItUpButtonPresenter.PlayButtonIn();
        m_audioSource.PlayOneShot(m_view.AudioKickItUpChallenge);
    }    
}
