/*
 * Leaderboard paging contract: the region is chosen by type or by index and the two stay in step,
 * a window of scores carries first, last and player ranks, and pages are added above or below or
 * the top list is loaded.
 */
using System.Collections;
using System.Collections.Generic;

public interface LeaderBoardModel : LoadableModel, CoLoadableModel, TicToc.Model
{
    string[] RegionTypes { get; }
    string CurRegionType { get; }
    int CurRegionIx { get; } // index into regionTypes array
    void SetRegionType(string type, bool reload);  // updates index
    void SetRegionIx(int ix, bool reload);    // updates type

    int PageSize { get; }
    int RankOfFirstItem { get; }
    int RankOfLastItem { get; }
    int RankOfPlayerItem { get; }
    bool MoreAbove { get; }
    bool MoreBelow { get; }

    int NumItems { get; }
    int PlayerItemIndex { get; } // index into Scores

    SongModel Song { get; set; }
    DifficultyLevelModel DifficultyLevel { get; set; }
    List<LeaderBoardScore> Scores { get; }
    int ScrollToItemIndex { get; }

    void AddMoreAbove();
    void AddMoreBelow();

    void LoadTopList();
    /// <summary>
    /// Returns an IEnumerator so it can run as a Unity coroutine, and the bool picks whether the
    /// page goes above or below.
    /// </summary>
    IEnumerator DoAddPage(bool above);
    void Reset();
}
