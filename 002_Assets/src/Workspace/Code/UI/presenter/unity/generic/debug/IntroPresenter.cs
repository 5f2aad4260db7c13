/*
 * Presents the intro screen. When the screen loads it plays the background intro animation, and it
 * reports the end of the intro when either start button is pressed. PlayIntro moves StartButton
 * under the background view so that it travels with the intro. ScreenUnbind moves it back under
 * this presenter and reactivates it, then switches the background back to its normal loop.
 */
using UnityEngine;
using QuameVioTG = QuameVioTargets;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class IntroPresenter : 
      SongMgmtScreenPresenter<MainAppModel,IntroView>
{
  public BackgroundPresenter m_backgroundPresenter;

  private static string LS_BTN_START = "SAStart";

  public override Place Place
  {
    get { return IntroScreen.PLACE; }
  }

  public override MainAppModel Model
  {
    get { return ServiceLocator.Get.GetService<MainAppModel>(); }
  }

  protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_INTRO; } }

  protected override bool DisplaysLogo { get { return false; } }
  protected override bool DisplaysHomeButton { get { return false; } }
  protected override bool DisplaysBackButton { get { return false; } }

  /// <summary>
  /// Both buttons share one handler, so a tap on either ends the intro.
  /// </summary>
  protected override void ScreenBind()
  {
    m_view.StartButton.SetValueChangedDelegate( OnStartButtonClicked );
    m_view.ScreenStartButton.Hide(false);
    m_view.ScreenStartButton.SetValueChangedDelegate( OnStartButtonClicked );
  }

  protected override void ScreenGoSetup()
  {
    m_view.StartButton.Text = LStr.Get(LS_BTN_START);
  }
  
  protected override void ScreenGoLoaded() 
  {
    m_backgroundPresenter.Reset();
    PlayIntro();
  }

  protected override void ScreenUnbind()
  {
    m_view.ScreenStartButton.SetValueChangedDelegate( null );
    m_view.ScreenStartButton.Hide(true);

    m_view.StartButton.SetValueChangedDelegate( null );
    // Reparents the button back here before the background stops. Otherwise it would stay attached
    // to the background view moved in PlayIntro.
    m_view.StartButton.transform.parent = this.transform;
    m_view.StartButton.gameObject.SetActiveRecursively(true);
    m_backgroundPresenter.StopIntro();
    m_backgroundPresenter.PlayBkgNormal();
  }

  /// <summary>
  /// Marks the intro as played on the shared model before resetting the presenter and starting the
  /// animation. The button's local position is relative to the background view it was just attached
  /// to.
  /// </summary>
  public void PlayIntro()
  {
    Model.HasIntroPlayed = true;
    Reset();
    m_view.StartButton.transform.parent = m_backgroundPresenter.View.transform;
    m_view.StartButton.transform.localPosition = new Vector3(0f,-10f,-1f);
    m_backgroundPresenter.PlayIntro();
  }

  /// <summary>
  /// Other components react through this notification; the presenter does not navigate itself.
  /// </summary>
  void OnStartButtonClicked( IUIObject o )
  {
    NotificationBus.Get.Dispatch<LLNotifications>( LLNotifications.INTRO_COMPLETE );
  }
}
