/*
 * Score row view: it exposes the rank, name and score labels and the two name colours chosen by
 * the cell presenter.
 */
using UnityEngine;

using QuameVio.Lib;

public class LeaderBoardScoreCellView : AbstractCellViewContent
{
  /// <summary>
  /// Defaults, which can be overridden in the Inspector.
  /// </summary>
  public Color m_playerNameColor = Color.blue;
  public Color m_nonPlayerNameColor = Color.black;
  public SpriteText m_rankLabel;
  public SpriteText m_playerNameLabel;
  public SpriteText m_scoreLabel;

  public Color PlayerNameColor
  {
    get
    {
      return m_playerNameColor;
    }
  }

  public Color NonPlayerNameColor
  {
    get
    {
      return m_nonPlayerNameColor;
    }
  }

  public SpriteText RankLabel 
  {
    get { return m_rankLabel; }
  }

  public SpriteText PlayerNameLabel
  {
    get { return m_playerNameLabel;}
  }

  public SpriteText ScoreLabel 
  {
    get { return m_scoreLabel; }
  }

  /// <summary>
  /// Hands all three labels to the background button as its child labels, so the list manages them
  /// together with the button.
  /// </summary>
  protected override void AddClippableObjectsToCellBkg()
  {
    ContainerClippingUIListButton btn = CellViewBkg.Button;
    btn.ChildLabels = 
      new SpriteText[]{m_playerNameLabel, m_rankLabel, m_scoreLabel};
  }
}
