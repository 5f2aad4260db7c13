/*
 * Binds the leaderboard model's region list to a toggle control. Choosing a state asks the model
 * to switch to that region.
 */
using UnityEngine;
using System;

using QuameVio.Lib;
using QuameVio.Service;
using QuameVio.ListView;

public class RegionTabBarPresenter : 
      MBGenericViewComponentPresenter<LeaderBoardModel,RegionTabBarView>
{
  public override void Bind()
  {
    View.RegionToggle.ValueUpdated += OnRegionToggleUpdated;
  }

  public override void Go()
  {
    // Toggle state i is labelled with RegionTypes[i], so toggle indexes and region indexes stay
    // aligned.
    for( int i = 0; i < Model.RegionTypes.Length; i++ )
    {
      View.RegionToggle.SetStateLabel(i, 
          LStr.RegionTypeDisplayName(Model.RegionTypes[i]) );
    }
    View.RegionToggle.SetToggleState(Model.CurRegionIx, true);
  }

  public override void Unbind()
  {
    View.RegionToggle.ValueUpdated -= OnRegionToggleUpdated;
    View.Release();
  }

  void OnRegionToggleUpdated(object sender, EventArgs args)
  {
    // The new state number is passed to the model as a region index, relying on that alignment.
    Model.SetRegionIx( View.RegionToggle.CurStateNum, true );
  }
}
