/*
 * Fills the leaderboard scroll list with score rows. When the model reports more scores above or
 * below, it adds an extra header or footer cell. These extra cells are created, inserted and
 * primed (Reset, Bind, Go) before the score items are passed to base.CreateList. ClearItems
 * unbinds and destroys them, and AfterCreateListComplete scrolls to the model's chosen row.
 */
using System.Collections.Generic;
using UnityEngine;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class LeaderBoardListPresenter :
ListPresenter<LeaderBoardModel, LeaderBoardListView, LeaderBoardScore,
LeaderBoardScoreCellView, LeaderBoardScoreCellPresenter>
{
  private LeaderBoardHeaderCellView m_headerCellView;
  private LeaderBoardFooterCellView m_footerCellView;

  protected override List<LeaderBoardScore> ItemModelList
  {
    get { return ServiceLocator.Get.GetService<LeaderBoardModel>().Scores; }
  }

  protected override void CreateList( List<LeaderBoardScore> items )
  {
    if (Model.MoreAbove)
    {
      m_headerCellView = m_view.NewHeaderCell();
      // Inserted at index 0 so that it stays above all score rows.
      m_view.ScrollList.InsertItem( m_headerCellView.ListObject, 0 );

      // config and prime cell presenter
      m_headerCellView.Presenter.Reset();
      m_headerCellView.Presenter.Bind();
      m_headerCellView.Presenter.Go();
    }
    if (Model.MoreBelow)
    {
      m_footerCellView = m_view.NewFooterCell();
      m_view.ScrollList.AddItem( m_footerCellView.ListObject );
      
      // config and prime cell presenter
      m_footerCellView.Presenter.Reset();
      m_footerCellView.Presenter.Bind();
      m_footerCellView.Presenter.Go();
    }

    base.CreateList(items);
  }
    
  /// <summary>
  /// With a footer present, each new score row goes one slot earlier so that it lands above the
  /// footer. Example: a base position of 12 becomes 11.
  /// </summary>
  protected override int NextAddItemPosition
  {
    get 
    { 
      int nextPos = base.NextAddItemPosition;
      if (Model.MoreBelow)
      {
        nextPos--;
      }
      return nextPos;
    }
  }

  public override void ClearItems()
  {
    base.ClearItems();
    if ( m_headerCellView != null )
    {
      m_headerCellView.Presenter.Unbind();
      GameObject.Destroy( m_headerCellView.gameObject );
    }
    if ( m_footerCellView != null )
    {
      m_footerCellView.Presenter.Unbind();
      GameObject.Destroy( m_footerCellView.gameObject );
    }
  }

  /// <summary>
  /// The scroll position is a fraction of the last index. Example: a target of 5 in 11 items gives
  /// 5/10 = 0.5. Nothing scrolls for the first row or for lists of fewer than four items.
  /// </summary>
  protected override void AfterCreateListComplete()
  {
    int highlightPos = Model.ScrollToItemIndex;
    int scrollEnd = Model.NumItems-1;
    // minimum number of items left for a scroll
    if ( highlightPos > 0 && scrollEnd >= 3 )
    {
      float scrollSlider = Mathf.Clamp( (float)highlightPos/(float)scrollEnd, 0f, 1f );
      m_view.ScrollList.ScrollListTo( scrollSlider );
    }
  }
}
