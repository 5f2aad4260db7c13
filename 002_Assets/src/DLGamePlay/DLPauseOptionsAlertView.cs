/*
 * Exposes the six buttons of the pause options popup, each as a read-only property over a public
 * field.
 */
using UnityEngine;

public class DLPauseOptionsAlertView : MBModalAlertPopupView {
	public UIButton m_resumeButton;
	public UIButton m_volumeButton;
	public UIButton m_restartButton;
	public UIButton m_tutorialButton;
	public UIButton m_moreGamesButton;
	public UIButton m_exitButton;

	public UIButton ResumeButton {
		get {
			return m_resumeButton;
		}
	}

	public UIButton VolumeButton {
		get {
			return m_volumeButton;
		}
	}

	public UIButton RestartButton {
		get {
			return m_restartButton;
		}
	}

	public UIButton TutorialButton {
		get {
			return m_tutorialButton;
		}
	}

	/// <summary>
	/// The presenter hides this button and binds no handler to it.
	/// </summary>
	public UIButton MoreGamesButton {
		get {
			return m_moreGamesButton;
		}
	}

	public UIButton ExitButton {
		get {
			return m_exitButton;
		}
	}
}
