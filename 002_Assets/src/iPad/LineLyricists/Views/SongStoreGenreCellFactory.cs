/*
 * Cell factory type for store genre cell views, adding no members.
 */
using UnityEngine;

public class SongStoreGenreCellFactory : GenericCellViewFactory<SongStoreGenreCellView> {}
