/*
 * Holds song-management app state: the id of the active presenter and whether the splash screen
 * has been shown. Loading succeeds or fails depending on the account model.
 */
using System;
using System.Collections;
using System.Collections.Generic;

public class SongMgmtAppModel : AbstractCoLoadableModel, Model, ScreenSetModel
{
    private string m_activePresenterId;
    private bool m_hasShownSplashScreen;

    public bool IsPresenterActive( string presenterId )
    {
        // With no active presenter recorded, every id is reported as inactive.
        if ( m_activePresenterId == null ){ return false; }
        return presenterId.Equals( m_activePresenterId );
    }

    public string ActivePresenterId
    {
        get { return m_activePresenterId; }
        set { m_activePresenterId = value; }
    }

    public bool HasShownSplashScreen
    {
        get { return m_hasShownSplashScreen; }
        set { m_hasShownSplashScreen = value; }
    }

    protected override IEnumerator DoLoadCoroutine()
    {
        AccountModel accountModel = ServiceLocator.Get.GetService<AccountModel>();
        // Waits on the account load only when it is not already loaded, then reports the account
        // model's error type and message or success.
        if (!accountModel.IsLoaded)
        {
            yield return StartCoroutine( accountModel.LoadCoroutine() );
        }

        if ( accountModel.IsError )
        {
            LoadFail( accountModel.ErrorType, accountModel.ErrorMessage );
        }
        else
        {
            LoadSuccess();
        }
    }

    /// <summary>
    /// There is nothing to release.
    /// </summary>
    protected override void DoUnload()
    {
    }
}
