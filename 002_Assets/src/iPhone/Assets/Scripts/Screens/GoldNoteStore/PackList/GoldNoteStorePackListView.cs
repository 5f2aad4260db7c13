/*
 * List view for pack cells, built by the pack cell factory with no added behaviour.
 */
using UnityEngine;

public class GoldNoteStorePackListView : GenericCellListView<GoldNotePackCellView, GoldNotePackCellFactory> {}
