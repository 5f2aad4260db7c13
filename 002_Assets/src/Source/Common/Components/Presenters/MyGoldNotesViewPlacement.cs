/// <summary>
/// Prefab placement for MyGoldNotesView, the placement type that MyGoldNotesPresenter names.
/// </summary>
public class MyGoldNotesViewPlacement : PrefabGenericObjectPlacement<MyGoldNotesView>
{
}
