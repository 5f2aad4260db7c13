/*
 * Animates the kick-it-up button in and out with coroutines. After the in-animation ends, it hides
 * the transition and shows the button, wired to the model's accept call. Every public entry point
 * first runs StopAndReset. That stops running coroutines, unhooks and hides the button, and hides
 * the transition, so a new animation never overlaps an older one or leaves a live button behind.
 */
using UnityEngine;
using System.Collections;

public class DLKickItUpButtonPresenter : MBGenericViewComponentPresenter<DLKickItUpModel, DLKickItUpButtonView>
{
    public override void Bind()
    {
    }

    public override void Go()
    {
        StopAndReset();
    }

    public override void Unbind()
    {
        StopAndReset();
        m_view.Release();
    }

    public void PlayButtonIn()
    {
        StopAndReset();
        
        StartCoroutine(DoPlayButtonIn());
    }

    public void PlayButtonOut()
    {
        StopAndReset();
        StartCoroutine(DoPlayButtonOut());
    }

    private IEnumerator DoPlayButtonOut()
    {        
        m_view.TransitionAnim.Hide(false);
        m_view.TransitionAnim.PlayAnim(1);
        while (m_view.TransitionAnim.IsAnimating())
        {
            // Polls once per frame until the transition animation reports it has stopped.
            yield return new WaitForEndOfFrame();
        }
        m_view.TransitionAnim.Hide(true);
    }

    public void Hide()
    {
        StopAndReset();
    }

    private IEnumerator DoPlayButtonIn()
    {
        m_view.TransitionAnim.Hide(false);
        m_view.TransitionAnim.PlayAnim(0);
        while (m_view.TransitionAnim.IsAnimating())
        {
            yield return new WaitForEndOfFrame();
        }
        m_view.TransitionAnim.Hide(true);
        // The input handler is attached only after the slide-in finishes, so taps during the
        // animation do nothing.
        m_view.Button.SetInputDelegate(OnButtonClicked);
        m_view.Button.Hide(false);
    }    
   
    private void StopAndReset()
    {
        Reset();
        StopAllCoroutines();
        // The delegate is cleared before hiding, so a hidden button cannot accept the challenge.
        m_view.Button.SetInputDelegate(null);
        m_view.Button.Hide(true);
        m_view.TransitionAnim.Hide(true);        
    }

    private void OnButtonClicked(ref POINTER_INFO ptr)
    {
        // Both a press and a drag accept the challenge.
        if (ptr.evt == POINTER_INFO.INPUT_EVENT.PRESS || ptr.evt == POINTER_INFO.INPUT_EVENT.DRAG)
        {
            Model.AcceptKickItUpChallenge();
        }
    }
}
