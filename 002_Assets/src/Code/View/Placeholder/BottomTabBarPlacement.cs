/*
 * Configures a spawned BottomTabBar by calling Start on each of its three tabs.
 */
using UnityEngine;

public class BottomTabBarPlacement : PrefabGenericObjectPlacement<BottomTabBar> 
{
	protected override void ConfigureObject( object o )
	{

		BottomTabBar bar = o as BottomTabBar;
		bar.LeftTab.Start();
		bar.CenterTab.Start();
		bar.RightTab.Start();
	}
}
