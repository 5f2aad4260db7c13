/*
 * Drives one entry on the song difficulty screen. Go fills the view from the model and shows
 * either the playable button or the locked button. Bind wires these two buttons to handlers: one
 * starts the game at this difficulty, the other raises the locked-popup notification. Unbind
 * clears both handlers.
 */
using UnityEngine;

public class DifficultyLevelPresenter : MBGenericViewPlacementPresenter<
    DifficultyLevelModel,
    DifficultyLevelView,
    DifficultyLevelPlacement>
{
    #region MBGenericPresenter

    public override void Bind()
    {
        m_view.UnlockedButton.SetValueChangedDelegate(OnUnlockedDifficultyClick);
        m_view.LockedButton.SetValueChangedDelegate(OnLockedDifficultyClick);
    }

    public override void Unbind()
    {
        m_view.UnlockedButton.SetValueChangedDelegate(null);
        m_view.LockedButton.SetValueChangedDelegate(null);
    }

    public override void Go()
    {
        m_view.HeaderLabel.Text = Model.LevelDisplayName;

        // Read once so that both button toggles and the branch below use the same answer, even
        // though Unlocked consults a service on every read.
        bool unlocked = Model.Unlocked;
        m_view.UnlockedButton.gameObject.SetActiveRecursively(unlocked);
        m_view.LockedButton.gameObject.SetActiveRecursively(!unlocked);

        if (unlocked)
        {
            m_view.HighScoreCell.Hide(false);
            m_view.HighScoreLabel.Text = Model.HighScore.ToString();
            DisplayStars();
        }
        else
        {
            m_view.Stars.Hide(true);
            m_view.HighScoreCell.Hide(true);
            // Cleared so that a reused view does not keep a score from an earlier unlocked state.
            m_view.HighScoreLabel.Text = string.Empty;
        }
    }
    #endregion

    private void DisplayStars()
    {
        m_view.Stars.Hide(false);
        // Stars are clamped to 0..5 before being passed to PlayAnim on animation 0, then paused at
        // once so the sprite holds still. 7 stars shows as 5 and -1 as 0.
        m_view.Stars.PlayAnim(0, Mathf.Clamp(Model.Stars, 0, 5));
        m_view.Stars.PauseAnim();
    }

    private void OnUnlockedDifficultyClick(IUIObject o)
    {
        // The difficulty is assigned and the score reset before the launch notification is
        // dispatched, so whatever handles the launch sees this level and a reset score.
        ServiceLocator.Get.GetService<GamePlayModel>().Difficulty = Model;
        ServiceLocator.Get.GetService<GamePlayModel>().ResetScore();
        NotificationBus.Get.Dispatch(LLNotifications.LAUNCH_GAME_APP);
    }

    private void OnLockedDifficultyClick(IUIObject o)
    {
        // Sends this model as the payload; the locked popup builds its message from a
        // DifficultyLevelModel's PrevLevelDisplayName.
        NotificationBus.Get.Dispatch(LLNotifications.DIFFICULTY_LOCKED_POPUP_OPEN, Model);
    }
}
