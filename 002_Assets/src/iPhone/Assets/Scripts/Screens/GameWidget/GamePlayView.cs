/// <summary>
/// Holds the pause button for the game play presenter; Reset does nothing.
/// </summary>
public class GamePlayView : MBView {
	public UIButton m_pauseButton;
	
	public UIButton PauseButton {
		get { return m_pauseButton; }
	}
	
	override public void Reset() {}
}
