/*
 * Places DifficultyLevelView prefab instances through the generic placement base.
 */
using UnityEngine;

public class DifficultyLevelPlacement : PrefabGenericObjectPlacement<
    DifficultyLevelView>
{

}
