/*
 * Header cell view for the leaderboard list. Reset makes its Top and More buttons child controls
 * of the list button and sets the cell size.
 */
using UnityEngine;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardHeaderCellView : MBView
{
  public UIButton m_moreButton;
  public UIButton m_topButton;
  public ContainerClippingUIListButton m_uiListButton;
  public float m_cellWidth = 8.7375f;
  public float m_cellHeight = 1.0875f;

  public IUIListObject ListObject 
  {
    get { return m_uiListButton; }
  }

  public UIButton MoreButton 
  {
    get { return m_moreButton; }
  }

  public UIButton TopButton 
  {
    get { return m_topButton; }
  }

  /// <summary>
  /// Must run before the cell is used in the list, which is why NewHeaderCell calls it.
  /// </summary>
  public override void Reset()
  {
    m_uiListButton.ChildControls = new AutoSpriteControlBase[]{m_topButton, m_moreButton};
    m_uiListButton.SetSize(m_cellWidth, m_cellHeight);
  }
}
