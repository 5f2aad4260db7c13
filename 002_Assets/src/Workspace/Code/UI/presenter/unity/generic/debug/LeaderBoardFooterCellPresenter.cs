/*
 * Drives the leaderboard list's footer cell. Its button shows the page size and loads the next
 * page of scores below the current ones.
 */
using UnityEngine;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardFooterCellPresenter : 
      MBGenericViewComponentPresenter<LeaderBoardModel,LeaderBoardFooterCellView>
{
  public override LeaderBoardModel Model
  {
    get { return ServiceLocator.Get.GetService<LeaderBoardModel>(); }
  }

  public override void Bind()
  {
    View.MoreButton.SetValueChangedDelegate( OnMoreClick );
  }

  public override void Go()
  {
    int numScores = Model.PageSize;
    // Example: with a PageSize of 25 the label reads "25 More".
    View.MoreButton.Text = numScores + " More";
  }

  public override void Unbind()
  {
    View.MoreButton.SetValueChangedDelegate( null );
  }

  void OnMoreClick( IUIObject o )
  {
    Model.AddMoreBelow();
  }
}
