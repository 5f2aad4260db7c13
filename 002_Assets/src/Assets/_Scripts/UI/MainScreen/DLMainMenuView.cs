/*
 * Holds the nine button placements of the main menu and exposes each managed UIButton through a
 * read-only property for DLMainMenuPresenter, which sets their text, delegates and visibility.
 * Release lets the base view release first, then deletes every placement, including the More Games
 * and debug buttons that the presenter hides.
 */
using UnityEngine;

public class DLMainMenuView : SongMgmtScreenViewBase 
{
    public LLButtonPlacement m_quickPlayButton;
    public LLButtonPlacement m_songsButton;
    public LLButtonPlacement m_clothesButton;
    public LLButtonPlacement m_optionsButton;
    public LLButtonPlacement m_moreGamesButton;
    public LLButtonPlacement m_exitButton;
    public LLButtonPlacement m_nextDayButton;
    public LLButtonPlacement m_resetDayButton;
    public LLButtonPlacement m_goldNotesCheat;
    
    /// <summary>
    /// Each property returns the placement's ManagedObject at call time, so it always reads the
    /// button the placement currently manages.
    /// </summary>
    public UIButton ClothesButton { get { return m_clothesButton.ManagedObject; } }
    public UIButton SongsButton { get { return m_songsButton.ManagedObject; } }
    public UIButton QuickPlayButton { get { return m_quickPlayButton.ManagedObject; } }
    public UIButton OptionsButton { get { return m_optionsButton.ManagedObject; } }
    public UIButton MoreGamesButton { get { return m_moreGamesButton.ManagedObject; } }
    public UIButton ExitButton { get { return m_exitButton.ManagedObject; } }
    public UIButton NextDayButton { get { return m_nextDayButton.ManagedObject; } }
    public UIButton ResetDayButton { get { return m_resetDayButton.ManagedObject; } }
    public UIButton GoldNotesCheatButton { get { return m_goldNotesCheat.ManagedObject; } }

    public override void Release() 
    {
        base.Release();
        m_quickPlayButton.Delete();
        m_songsButton.Delete();
        m_clothesButton.Delete();
        m_optionsButton.Delete();
        m_moreGamesButton.Delete();
        m_exitButton.Delete();
        m_nextDayButton.Delete();
        m_resetDayButton.Delete();
        m_goldNotesCheat.Delete();
    }
}
