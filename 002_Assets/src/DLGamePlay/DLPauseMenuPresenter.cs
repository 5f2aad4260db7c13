/*
 * Routes pause-state changes from the game-play model to four modal alert presenters. Bind
 * subscribes to the model's pause, resume and restart events. Each handler first closes every
 * alert and returns the UI to game-play mode. A pause then opens the one alert that matches its
 * pause type. Unbind removes the subscriptions, closes all alerts and releases the view.
 */
using System;
using UnityEngine;

public class DLPauseMenuPresenter : MBGenericViewComponentPresenter<DLGamePlayModel, DLPauseMenuView> {
	public DLExitConfirmationAlertPresenter m_exitConfirmationAlertPresenter;
	public DLAreYouStillThereAlert m_areYouThereStillAlertPresenter;
	public DLVolumeControlsPresenter m_volumeControlsPresenter;
	public DLPauseOptionsAlertPresenter m_pauseOptionsAlertPresenter;
	
	public override void Go() {
	}
	
	public override void Bind() {
		Model.Paused += OnPaused;
		Model.Resumed += OnResumed;
		Model.Restarted += OnRestarted;
	}
	
	public override void Unbind() {
		Model.Paused -= OnPaused;
		Model.Resumed -= OnResumed;
		Model.Restarted -= OnRestarted;
		m_exitConfirmationAlertPresenter.Close();
		m_volumeControlsPresenter.Close();
		m_areYouThereStillAlertPresenter.Close();
		m_pauseOptionsAlertPresenter.Close();
		View.Release();
	}
	
	/// <summary>
	/// A pause type outside the four cases opens nothing, so every alert stays closed and the UI
	/// stays in game-play mode.
	/// </summary>
	private void OnPaused(object sender, DLPauseEventArgs args) {
		CloseAll();
		switch (args.PauseType) {
		case DLPauseType.OPTIONS:
			m_pauseOptionsAlertPresenter.Open(Model);
			break;
		case DLPauseType.INACTIVE:
			m_areYouThereStillAlertPresenter.Open(Model);
			break;
		case DLPauseType.CONFIRM_EXIT:
			m_exitConfirmationAlertPresenter.Open(Model);
			break;
		case DLPauseType.VOLUME:
			m_volumeControlsPresenter.Open(Model);
			break;
		}
	}
	
	private void OnResumed(object sender, EventArgs args) {
		CloseAll();
	}
	
	private void OnRestarted(object sender, EventArgs args) {
		CloseAll();
	}
	
	private void CloseAll() {
		DLUIManager.GamePlayMode();
		m_exitConfirmationAlertPresenter.Close();
		m_volumeControlsPresenter.Close();
		m_areYouThereStillAlertPresenter.Close();
		m_pauseOptionsAlertPresenter.Close();
	}
}
