/*
 * An empty view type for DLPlayerInfoPresenter plus its typed placement class; both only inherit.
 */
using UnityEngine;

public class DLPlayerInfoView : MBView
{
}

public class DLPlayerInfoViewPlacement : PrefabGenericObjectPlacement<DLPlayerInfoView>
{
}
