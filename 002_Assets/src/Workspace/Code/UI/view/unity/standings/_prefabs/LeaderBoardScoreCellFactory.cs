/*
 * Binds the generic cell factory to leaderboard score cells.
 */
using UnityEngine;

public class LeaderBoardScoreCellFactory : GenericCellViewFactory<LeaderBoardScoreCellView>
{
}
