using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// presenter for scene which contains the gameplay view, and sets up the avatar presenter
/// </summary>
public class DLGamePlayScenePresenter : ScenePresenter<SimpleScreenSetModel,DLGamePlaySceneView>
{
    public static readonly string ID = "gameplay";

    protected override Place DefaultPlace
    {
        get
        {
            return MainMenuScreen.PLACE;
        }
    }

    public override string Id
    {
        get
        {
            return ID;
        }
    }

    /// <summary>
    /// the avatar presenter must be init-ed manually because its a component
    /// and not within the regular presenter chain that we have
    /// the scene presenter that owns it will do that init
    /// please cache it here
    /// </summary>
    public CyneVikPresenterComponent m_cyneVikPresenter;

    /// <summary>
    /// modal alert to be used when certain games puzzle mistakes occur, and the
    /// game is restarted
    /// </summary>
    public ModalAlertPresenter m_modalAlertPresenter;

    public override void Reset()
    {
        base.Reset();
        m_modalAlertPresenter.Reset();
    }

    public override void Bind()
    {
        // Paired with the removal in Unbind; keep them paired so a rebound scene does not run the
        // handler twice.
        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause += OnAppUnpause;
    }

    public override void Unbind()
    {
        if (m_cyneVikPresenter != null)
        {
            m_cyneVikPresenter.AvatarPresenter.Unbind();
        }

        m_modalAlertPresenter.Unbind();

        // Gameplay assets are released every time this scene unbinds.
        ServiceLocator.Get.GetService<GamePlayModel>().ReleaseGamePlayAssets();

        ServiceLocator.Get.GetService<AppController>().ApplicationUnpause -= OnAppUnpause;
        base.Unbind();
    }

    protected override void GoWithPresentersTo(Place p)
    {
        base.GoWithPresentersTo(p);
        DLUIManager.GamePlayMode();
        m_modalAlertPresenter.GoWith(ServiceLocator.Get.GetService<ModalAlertModel>());
    }

    protected override IEnumerator DoSceneInit()
    {
        // Waits one frame before initing the avatar presenter.
        yield return new WaitForEndOfFrame();
        if (m_cyneVikPresenter != null)
        {
            m_cyneVikPresenter.AvatarPresenter.InitWith(ServiceLocator.Get.GetService<CyneVikModel>(),
                                                         ServiceLocator.Get.GetService<LoadingIndicatorFacade>());
        }

        // seems like the second time around this gameplay scene is initted, random crashes
        // so adding this bit to wait for render textures to get init-ed after a few frames
        for (int i = 0; i < 3; i++)
        {
            yield return new WaitForEndOfFrame();
        }
    }

    /// <summary>
    /// called when app is coming out of the background
    /// </summary>
    /// <param name='sender'>
    /// Sender.
    /// </param>
    /// <param name='args'>
    /// Arguments.
    /// </param>
    void OnAppUnpause(object sender, EventArgs args)
    {
        Debug.Log("[" + Time.time + "] " + GetType() + "::OnAppUnpause");

        // Redraws only on Android, and only after the presenters are ready and an avatar presenter
        // is assigned.
        if (m_presentersReady && 
            Application.platform == RuntimePlatform.Android &&
            m_cyneVikPresenter != null)
        {
            m_cyneVikPresenter.AvatarPresenter.Redraw();
        }
    }
}
