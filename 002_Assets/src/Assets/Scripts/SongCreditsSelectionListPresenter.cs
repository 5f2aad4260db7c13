/*
 * Lists the SongLibraryModel service's playable songs for the credits selection screen, with
 * library song title as the default sort.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SongCreditsSelectionListPresenter
    : ListPresenter<SongLibraryModel, SongCreditsSelectionListView, LibrarySongModel, SongCreditsSelectionCellView, SongCreditsSelectionCellPresenter>
{
    protected override List<LibrarySongModel> ItemModelList { get { return ServiceLocator.Get.GetService<SongLibraryModel>().PlayableSongs; } }
    protected override IComparer<LibrarySongModel> DefaultSort { get { return SortSongs.BY_LIBRARY_SONG_TITLE; } }
}
