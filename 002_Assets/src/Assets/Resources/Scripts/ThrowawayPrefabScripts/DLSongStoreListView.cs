/*
 * Cell list view built from song-pack cells and their factory.
 */
using UnityEngine;

public class DLSongStoreListView : GenericCellListView<DLSongStoreCellView, DLSongStoreCellFactory>
{
}
