/*
 * Drives game play through a LyricGameEngine. Bind attaches the pause handler and deactivates the
 * engine object, and Unbind detaches it and deactivates it again. Go brings the panel in
 * immediately, reactivates the engine, and starts or resumes the song.
 */
using UnityEngine;

public class GamePlayPresenter : ScreenPresenter<GamePlayModel, GamePlayView> {
	public override Place Place { get { return GamePlayScreen.PLACE; } }
	
	public override GamePlayModel Model {
		get { return ServiceLocator.Get.GetService<GamePlayModel>(); }
	}
	
	public UIPanelManager m_uiPanelManager;
	public LyricGameEngine m_lyricGameEngine;
	
	static int PANEL_IX = 0;
	
	public void StopSong() {
		m_lyricGameEngine.StopSong();
	}
	public void PauseSong() {
		m_lyricGameEngine.PauseSong();
	}
	public void ResumeSong() {
		m_lyricGameEngine.ResumeSong();
	}
	
	public override void Go() {
		m_uiPanelManager.BringInImmediate(PANEL_IX);
		m_lyricGameEngine.ActivateGame(true);
		// A paused song keeps its playback time, so IsStopped is false and the song resumes rather
		// than restarting with a fresh clip.
		if (m_lyricGameEngine.IsStopped) {
			m_lyricGameEngine.StartSong();
		} else {
			m_lyricGameEngine.ResumeSong();
		}
	}
	
	public override void Bind() {
		m_view.PauseButton.SetValueChangedDelegate(OnPauseButtonClicked);
		m_lyricGameEngine.ActivateGame(false);
	}
	
	public override void Unbind() {
		m_view.PauseButton.SetValueChangedDelegate(null);
		m_lyricGameEngine.gameObject.SetActiveRecursively(false);
	}
	
	void OnPauseButtonClicked(IUIObject obj) {
		// Pauses audio first, then broadcasts PAUSE_GAME for other listeners.
		m_lyricGameEngine.PauseSong();
		NotificationBus.Get.Dispatch(LLNotifications.PAUSE_GAME);
	}
}
