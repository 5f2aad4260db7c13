/// <summary>
/// Typed placement for PackDetailsCellView prefabs that adds nothing to the generic base.
/// </summary>
public class PackDetailsCellPlacement : PrefabGenericObjectPlacement<PackDetailsCellView>
{
}
