/*
 * Presents the leaderboard screen for one song and difficulty. Setup writes the
 * song/artist/difficulty caption and hands the model to the region tab bar. After the model loads,
 * it shows a no-scores message for an empty board and passes the model to the list presenter. The
 * list and tab bar are unbound with the screen. On a load failure the empty label is shown and the
 * tab bar refreshed before the base failure handling.
 */
using UnityEngine;
using System;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardPresenter :
      SongMgmtScreenPresenter<LeaderBoardModel,LeaderBoardView>
{

  const string LS_TITLE = "HSDTitle";
  private static string LS_NO_SCORES = "LBNoScoresMessage";

  public LeaderBoardListPresenter m_listPresenter;
  public RegionTabBarPresenter m_regionTabBarPresenter;
  /// <summary>
  /// Placeholders in order: song title, artist and difficulty display name.
  /// </summary>
  public string m_songArtistDifficultyFormat = "{0} - {1} - {2}";

  public override Place Place
  {
    get { return LeaderBoardScreen.PLACE; }
  }

  public override LeaderBoardModel Model
  {
    get { return ServiceLocator.Get.GetService<LeaderBoardModel>(); }
  }

  protected override int ScreenPanelIndex { get { return ScreenMenuManager.PANEL_LEADER_BOARD; } }

  protected override void ScreenBind()
  {
  }

  protected override void ScreenGoSetup()
  {
    LeaderBoardModel model = Model;
    m_view.SongArtistDifficultyLevelLabel.Text = string.Format( m_songArtistDifficultyFormat,
                                                                model.Song.Title,
                                                                model.Song.Artist,
                                                                model.DifficultyLevel.LevelDisplayName);

    m_view.EmptyListLabel.Hide( true );
    m_regionTabBarPresenter.GoWith( Model );
  }

  protected override void ScreenGoLoaded()
  {
    if ( Model.NumItems > 0 )
    {
      m_view.EmptyListLabel.Hide( true );
    } 
    else
    {
      m_view.EmptyListLabel.Hide( false );
      m_view.EmptyListLabel.Text = LStr.Get(LS_NO_SCORES);
    }
    
    // The tab bar is given the model again so that it reflects any region index the load changed.
    m_listPresenter.GoWith( Model );
    m_regionTabBarPresenter.GoWith( Model );
  }

  protected override void ScreenUnbind()
  {
    m_listPresenter.Unbind();
    m_regionTabBarPresenter.Unbind();
  }

  protected override void OnModelLoadFail(object sender, EventArgs args)
  {
    m_view.EmptyListLabel.Hide( false );
    m_regionTabBarPresenter.GoWith( Model );
    base.OnModelLoadFail(sender, args);
  }

  protected override bool DisplaysLogo { get { return false; } }
}
