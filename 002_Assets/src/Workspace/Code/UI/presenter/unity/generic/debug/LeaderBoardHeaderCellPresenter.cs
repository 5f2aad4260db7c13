/*
 * Drives the leaderboard list's header cell. Its Top button reloads the top page; its More button
 * loads scores above the first one shown.
 */
using UnityEngine;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardHeaderCellPresenter : 
      MBGenericViewComponentPresenter<LeaderBoardModel,LeaderBoardHeaderCellView>
{
  public override LeaderBoardModel Model
  {
    get { return ServiceLocator.Get.GetService<LeaderBoardModel>(); }
  }

  public override void Bind()
  {
    View.TopButton.SetValueChangedDelegate( OnTopClick );
    View.MoreButton.SetValueChangedDelegate( OnMoreClick );
  }

  public override void Go()
  {
    View.TopButton.Text = "Top " + Model.PageSize;

    int numScores = Model.PageSize;
    // There are only RankOfFirstItem-1 ranks above the first row, so the count is capped. Example:
    // PageSize 25 and first rank 11 give "10 More"; with first rank 26 the label shows "25 More".
    if ( numScores >= Model.RankOfFirstItem )
    {
      numScores = Model.RankOfFirstItem-1;
    }
    View.MoreButton.Text = numScores + " More";
  }

  public override void Unbind()
  {
    View.TopButton.SetValueChangedDelegate( null );
    View.MoreButton.SetValueChangedDelegate( null );
  }

  void OnTopClick( IUIObject o )
  {
    Model.LoadTopList();
  }

  void OnMoreClick( IUIObject o )
  {
    Model.AddMoreAbove();
  }
}
