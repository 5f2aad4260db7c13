/*
 * Score list view that can also create the extra header and footer cells from prefabs.
 */
using UnityEngine;

using QuameVio.Service;
using QuameVio.Lib;

public class LeaderBoardListView : 
GenericCellListView<LeaderBoardScoreCellView, LeaderBoardScoreCellFactory>
{
  // add header and footer
  public LeaderBoardHeaderCellView m_headerCellPrefab;
  public LeaderBoardFooterCellView m_footerCellPrefab;

  /// <summary>
  /// Clones the prefab and resets it so that its child controls and size are set before the caller
  /// inserts it. The caller owns the clone and must destroy it.
  /// </summary>
  public LeaderBoardHeaderCellView NewHeaderCell()
  {
      LeaderBoardHeaderCellView ret = (Instantiate( m_headerCellPrefab.gameObject ) as GameObject).
                  GetComponent<LeaderBoardHeaderCellView>();
    ret.Reset();
    return ret;
  }
  public LeaderBoardFooterCellView NewFooterCell()
  {
      LeaderBoardFooterCellView ret = (Instantiate( m_footerCellPrefab.gameObject ) as GameObject).
                  GetComponent<LeaderBoardFooterCellView>();
    ret.Reset();
    return ret;
  }
}
