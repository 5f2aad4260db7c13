/*
 * Holds the leaderboard screen's caption and empty-list labels as placements. Release deletes both
 * after the base release.
 */
using UnityEngine;
using System.Reflection; /* MethodInfo */
using System.Collections; // ienumerator

using QuameVio.Service;
using QuameVio.Lib;
using QuameVioTG = QuameVioTargets;

public class LeaderBoardView : SongMgmtScreenViewBase
{
  public LLLabelPlacement m_songArtistDifficultyLevelLabel;
  public LLLabelPlacement m_emptyListLabel;

  public SpriteText EmptyListLabel {
    get { return m_emptyListLabel.ManagedObject; }
  }
  
  public SpriteText SongArtistDifficultyLevelLabel
  {
    get { return m_songArtistDifficultyLevelLabel.ManagedObject; }
  }

  public override void Release()
  {
    base.Release();
    m_songArtistDifficultyLevelLabel.Delete();
    m_emptyListLabel.Delete();
  }
}
