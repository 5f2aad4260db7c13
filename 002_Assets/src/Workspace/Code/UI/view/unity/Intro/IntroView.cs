/*
 * Holds the intro screen's two start buttons and its background view. Release deletes the button
 * placements.
 */
using UnityEngine;
using System.Reflection; /* MethodInfo */
using System.Collections; // ienumerator

using QuameVio.Lib;
using QuameVio.Service;
using QuameVioTG = QuameVioTargets;

public class IntroView : SongMgmtScreenViewBase 
{
  public BackgroundView m_backgroundView;

  public LLButtonPlacement m_startButton;

  public LLButtonPlacement m_screenStartButton;

  public UIButton StartButton
  {
    get { return m_startButton.ManagedObject; }
  }
  public UIButton ScreenStartButton
  {
    get { return m_screenStartButton.ManagedObject; }
  }

  public BackgroundView BackgroundView
  {
    get { return m_backgroundView; }
  }

  /// <summary>
  /// Left empty so the view keeps its state on reset.
  /// </summary>
  public override void Reset()
  {
  }

  public override void Release()
  {
    base.Release();
    m_startButton.Delete();
    m_screenStartButton.Delete();
  }
}
