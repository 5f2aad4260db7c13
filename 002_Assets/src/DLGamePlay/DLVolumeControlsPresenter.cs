/*
 * Volume popup over the game-play model. It labels the header and uses the cancel button as the
 * save button, and the slider starts at the stored volume.
 */
using UnityEngine;

public class DLVolumeControlsPresenter : GenericModalAlertPopupPresenter<DLGamePlayModel, VolumeControlsView> {
	public AudioSource m_audioSource;
	
	private VolumeModel VolumeModel { get { return ServiceLocator.Get.GetService<VolumeModel>(); } }
	
	private static string LS_TITLE = "PSVolume";
	private static string LS_SAVE_BTN = "SHApproveButton";
	
	override protected void SetupAlert() {
		m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
		m_view.CancelButton.Text = LStr.Get(LS_SAVE_BTN);
		
		m_view.Slider.Value = VolumeModel.Volume;
	}
	
	override protected void BindAdditionalButtons() {
		m_view.CancelButton.SetValueChangedDelegate(OnSaveClicked);
	}
	
	/// <summary>
	/// Saves the slider value for the given audio source, then pauses with OPTIONS, which the pause
	/// menu maps to the options alert.
	/// </summary>
	virtual protected void OnSaveClicked(IUIObject o) {
		VolumeModel.AdjustVolumeAndSave(m_audioSource, m_view.Slider.Value);
		Model.Pause(DLPauseType.OPTIONS);
	}
}
