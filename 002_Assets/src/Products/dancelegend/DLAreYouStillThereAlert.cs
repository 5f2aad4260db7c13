/*
 * Alert shown during gameplay that asks whether the player is still there, with Resume in the
 * confirm slot and Exit in the cancel slot. The pause button is disabled while the alert is open.
 * DoClose re-enables it, then resumes or quits the game model depending on which button closed the
 * alert.
 */
using System;
using UnityEngine;

public class DLAreYouStillThereAlert : GenericModalAlertPopupPresenter<DLGamePlayModel, MBModalAlertPopupView>
{
    public LLButtonPlacement m_pauseButton;
    
    private static string LS_TITLE          = "ADAreYouThereTitle";
    private static string LS_MSG            = "ADAreYouThereMessage";
    private static string LS_BTN_RESUME     = "PSResume";
    private static string LS_BTN_EXIT       = "PSExit";
    
    /// <summary>
    /// Set only by the Exit button and cleared in SetupAlert, so each showing defaults to resuming.
    /// DoClose reads it, which is why OnCancelClicked sets it before calling Close.
    /// </summary>
    private bool m_hasClickedExit;
    
    protected override void BindAdditionalButtons()
    {
        m_pauseButton.ManagedObject.controlIsEnabled = false;
    }
    
    protected override void SetupAlert()
    {
        m_hasClickedExit = false;
        m_view.HeaderText.Text  = LStr.Get(LS_TITLE);
        m_view.MessageText.Text = LStr.Get(LS_MSG);
        m_view.CancelText.Text  = LStr.Get(LS_BTN_EXIT);
        m_view.ConfirmText.Text = LStr.Get(LS_BTN_RESUME) + " ";
    }
    
    protected override void OnCancelClicked(object sender, EventArgs args)
    {
        m_hasClickedExit = true;
        Close();
    }
    
    protected override void OnConfirmClicked(object sender, EventArgs args)
    {
        Close();
    }
    
    protected override void DoClose()
    {
        m_pauseButton.ManagedObject.controlIsEnabled = true;
        
        if (!m_hasClickedExit)
        {
            Model.Resume();
        }
        else
        {
            Model.Quit();
        }
    }
}
