/*
 * Shows one leaderboard row: its rank, score and player name. The name is coloured differently
 * when the row belongs to the current account.
 */
using UnityEngine;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardScoreCellPresenter : 
      MBGenericViewComponentPresenter<LeaderBoardScore,LeaderBoardScoreCellView>
{
  public LeaderBoardScoreCellPresenter()
  {
  }

  public override void Bind()
  {
    // Rows are not meant to be tapped: the button is disabled and its handler does nothing.
    m_view.Button.controlIsEnabled = false;

    m_view.Button.SetValueChangedDelegate(OnClick);
  }

  public override void Unbind()
  {
    m_view.Button.SetValueChangedDelegate(null);

    // Unbinding also deletes the cell's view, so a presenter cannot be rebound afterwards.
    m_view.Delete();
  }

  public override void Go()
  {
    LeaderBoardScore scoreEntry = Model;
    m_view.RankLabel.Text = scoreEntry.Rank.ToString();
    m_view.ScoreLabel.Text = scoreEntry.Score.ToString();
    m_view.PlayerNameLabel.Text = scoreEntry.PlayerName;
    // The row is matched to the signed-in account by UUID, not by name.
    if (ServiceLocator.Get.GetService<AccountModel>().UUID == scoreEntry.UUID)
    {
      m_view.PlayerNameLabel.SetColor(m_view.PlayerNameColor);
    }
    else
    {
      m_view.PlayerNameLabel.SetColor(m_view.NonPlayerNameColor);
    }
  }

  private void OnClick(IUIObject obj)
  {
  }
}
