/*
 * Shows one difficulty level's high score, display name and star count, and opens that level's
 * leaderboard when its locked or unlocked button is clicked. ViewChartsPresenter calls Reset, sets
 * Model, and then calls Bind and Go for each level.
 */
using UnityEngine;

public class ViewChartsDifficultyLevelPresenter : MBGenericViewPlacementPresenter<DifficultyLevelModel,
                                                DifficultyLevelView,
                                                DifficultyLevelPlacement>
{
    public ViewChartsDifficultyLevelPresenter() {}

    public override void Bind()
    {
        m_view.UnlockedButton.SetValueChangedDelegate( OnUnlockedDifficultyClick );
        m_view.LockedButton.SetValueChangedDelegate( OnLockedDifficultyClick );
    }

    public override void Unbind()
    {
        m_view.UnlockedButton.SetValueChangedDelegate( null );
        m_view.LockedButton.SetValueChangedDelegate( null );
    }

    public override void Go()
    {
        // Go always shows the unlocked button and hides the locked one.
        m_view.UnlockedButton.gameObject.SetActiveRecursively( true );
        m_view.LockedButton.gameObject.SetActiveRecursively( false );
        m_view.HighScoreLabel.Text = Model.HighScore.ToString();
        m_view.HeaderLabel.Text = Model.LevelDisplayName;

        DisplayStars();
    }

    private void DisplayStars()
    {
        // Stars are clamped to 0..5, so 7 shows as 5 and -1 as 0. Animation 0 is started at that
        // frame and paused so it stays there.
        m_view.Stars.PlayAnim( 0, Mathf.Clamp( Model.Stars, 0, 5 ) );
        m_view.Stars.PauseAnim();
    }

    private void OnUnlockedDifficultyClick( IUIObject o )
    {
        OpenLeaderBoard();
    }

    private void OnLockedDifficultyClick( IUIObject o )
    {
        OpenLeaderBoard();
    }

    /// <summary>
    /// Points the leaderboard model at the song being viewed and this level, sets region index 0,
    /// then navigates to the leaderboard place.
    /// </summary>
    private void OpenLeaderBoard()
    {
        LeaderBoardModel leaderModel = ServiceLocator.Get.GetService<LeaderBoardModel>();
        leaderModel.Song = ServiceLocator.Get.GetService<ViewChartsModel>().Song;
        leaderModel.DifficultyLevel = Model;
        leaderModel.SetRegionIx (0,false);
        ServiceLocator.Get.GetService<AppController>().GoToPlace( LeaderBoardScreen.PLACE );
    }
}
