/// <summary>
/// Ties the generic prefab placement base to GoldStarView and adds no members of its own.
/// </summary>
public class GoldStarViewPlacement : PrefabGenericObjectPlacement<GoldStarView>
{
}
