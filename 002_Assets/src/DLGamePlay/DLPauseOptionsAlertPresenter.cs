/*
 * Drives the pause options popup. SetupAlert switches the UI to menu mode, labels five buttons
 * from localized strings, hides the extra button and stacks the five vertically. Resume, restart
 * and tutorial call the model directly. Volume and exit close this popup and pause again with
 * another pause type, which the pause menu maps to a different alert. Unbind clears the delegates
 * before releasing the view.
 */
using UnityEngine;

public class DLPauseOptionsAlertPresenter : GenericModalAlertPopupPresenter<DLGamePlayModel, DLPauseOptionsAlertView> {
	public override void Bind() {
		m_view.ResumeButton.SetValueChangedDelegate(OnResumeButtonClicked);
		m_view.RestartButton.SetValueChangedDelegate(OnRestartButtonClicked);
		m_view.TutorialButton.SetValueChangedDelegate(OnTutorialButtonClicked);
		m_view.VolumeButton.SetValueChangedDelegate(OnVolumeClicked);
		m_view.ExitButton.SetValueChangedDelegate(OnExitClicked);
	}
		
	override protected void SetupAlert() {
		DLUIManager.MenuMode();
		View.Window.Hide(false);
		
		m_view.ResumeButton.Text = LStr.Get("PSResume");
		m_view.RestartButton.Text = LStr.Get("PSRestart");
		m_view.VolumeButton.Text = LStr.Get("PSVolume");
		m_view.TutorialButton.Text = LStr.Get("PSTutorial");
		m_view.ExitButton.Text = LStr.Get("PSExit");
		m_view.MoreGamesButton.Hide(true);
		
		LayoutButtons(m_view.ResumeButton, m_view.VolumeButton, m_view.RestartButton, m_view.TutorialButton, m_view.ExitButton);
	}
	
	/// <summary>
	/// Stacks buttons vertically around local zero with the first argument on top, spaced by the
	/// first button's height plus 0.075, so at least one button is needed. With five buttons, index
	/// 2 sits at zero, indices 1 and 0 sit one and two spacings up, and 3 and 4 sit one and two
	/// down. With four buttons, indices 1 and 2 sit half a spacing above and below zero.
	/// </summary>
	void LayoutButtons(params UIButton[] buttons) {
		Vector3 offset = Vector3.up * 0.075f;
		
		Vector3 buttonHeight = Vector3.up * buttons[0].height;
		Vector3 padding = buttonHeight + offset; 
		
		if (buttons.Length % 2 == 1) {
			int half = Mathf.FloorToInt(buttons.Length / 2);
			buttons[half].transform.localPosition = Vector3.zero;
			for (var i = 0; i < half; i++) {
				buttons[i + half + 1].transform.localPosition = -padding * (i + 1);
			}
			for (var i = 0; i < half; i++) {
				buttons[half - 1 - i].transform.localPosition = padding * (i + 1);
			}
		} else {
			for (var i = 0; i < buttons.Length / 2; i++) {
				buttons[i + buttons.Length / 2].transform.localPosition = -padding * i - padding / 2;
			}
			for (var i = 0; i < buttons.Length / 2; i++) {
				buttons[buttons.Length / 2 - (i + 1)].transform.localPosition = padding * i + padding / 2;
			}	
		}	
	}
	
	public override void Unbind() {
		if (View != null) {
			View.ResumeButton.SetValueChangedDelegate(null);
			View.RestartButton.SetValueChangedDelegate(null);
			View.TutorialButton.SetValueChangedDelegate(null);
			View.VolumeButton.SetValueChangedDelegate(null);
			View.ExitButton.SetValueChangedDelegate(null);
			View.Release();
		}
		base.Unbind();
	}
	
	private void OnTutorialButtonClicked(IUIObject o) {
		Model.RunTutorial();
	}
	
	private void OnResumeButtonClicked(IUIObject o) {
		Model.Resume();
	}

	private void OnRestartButtonClicked(IUIObject o) {
		Model.Restart();
	}
	
	private void OnExitClicked(IUIObject o) {
		Close();
		Model.Pause(DLPauseType.CONFIRM_EXIT);
	}
	
	private void OnVolumeClicked(IUIObject o) {
		Close();
		Model.Pause(DLPauseType.VOLUME);
	}
	
	private void OnMoreGamesButtonClicked(IUIObject o) {
		ServiceLocator.Get.GetService<PlayHavenService>().MoreGames();
	}
}
