/*
 * Lists the songs of the shared leaderboard song selection model, sorted by title by default.
 */
using System.Collections;
using System.Collections.Generic;

public class LeaderBoardSongSelectionListPresenter : ListPresenter<LeaderBoardSongSelectionModel,
    LeaderBoardSongSelectionListView, SongModel, LeaderBoardSongSelectionCellView,
    LeaderBoardSongSelectionCellPresenter>
{
    /// <summary>
    /// Null until the model has finished loading.
    /// </summary>
    protected override List<SongModel>
    ItemModelList { get { return ServiceLocator.Get.GetService<LeaderBoardSongSelectionModel>().AllSongs; } }

    protected override IComparer<SongModel>
    DefaultSort  { get { return SortSongs.BY_SONG_TITLE; } }
}
