/*
 * Cell list view pairing SongStoreGenreCellView with SongStoreGenreCellFactory.
 */
using UnityEngine;

public class SongStoreGenreListView : GenericCellListView<SongStoreGenreCellView, SongStoreGenreCellFactory> {}
