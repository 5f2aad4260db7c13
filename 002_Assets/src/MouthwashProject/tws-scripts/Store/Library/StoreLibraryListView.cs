/*
 * Cell list view pairing LibrarySongCellView cells with LibrarySongCellFactory.
 */
using UnityEngine;

public class StoreLibraryListView : GenericCellListView<LibrarySongCellView, LibrarySongCellFactory> {}
