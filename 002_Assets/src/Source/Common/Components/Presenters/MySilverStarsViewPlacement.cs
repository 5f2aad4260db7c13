/// <summary>
/// Prefab placement for MySilverStarsView, the placement type that MySilverStarsPresenter names.
/// </summary>
public class MySilverStarsViewPlacement : PrefabGenericObjectPlacement<MySilverStarsView>
{
}
