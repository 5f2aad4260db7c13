/*
 * Pools column views, and each column holds as many cells as the first prefab.
 */
using UnityEngine;

public class DLAvatarClosetColViewFactory : GenericObjectPoolComponent<DLAvatarClosetColView>
{
    public int NumItemsPerCol
    {
        get
        {
            return Prefabs[0].ItemCells.Length;
        }
    }
}
