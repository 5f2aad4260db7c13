/// <summary>
/// Placement type for a RegionRankButtonView prefab object.
/// </summary>
public class RegionRankButtonPlacement : PrefabGenericObjectPlacement<RegionRankButtonView>
{}
