/// <summary>
/// Typed placement for PackDetailsBuyButton prefabs that adds nothing to the generic base.
/// </summary>
public class PackDetailsBuyButtonPlacement : PrefabGenericObjectPlacement<PackDetailsBuyButton>
{
}
