/*
 * Volume popup. It loads the slider from the VolumeModel service and saves on its only button. The
 * cancel button is relabeled as the save button and rebound to OnSaveClicked, which passes the
 * slider value and the configured audio source to the model, then closes. The slider is started
 * lazily by the view before first use, so the value can be read or written as soon as the popup
 * opens.
 */
using UnityEngine;

public class VolumeControlsPresenter : GenericModalAlertPopupPresenter<VolumeModel, VolumeControlsView>
{
    /// <summary>
    /// Audio source handed to the model when saving, so the new volume applies to it.
    /// </summary>
    public AudioSource m_audioSource;
    
    private static string LS_TITLE = "PSVolume";
    private static string LS_SAVE_BTN = "SHApproveButton";

    public override VolumeModel Model
    {
        get
        {
            return ServiceLocator.Get.GetService<VolumeModel>();
        }
    }

    protected override void SetupAlert()
    {
        m_view.HeaderLabel.Text = LStr.Get(LS_TITLE);
        // The cancel button doubles as the save button; there is no separate confirm action here.
        m_view.CancelButton.Text = LStr.Get(LS_SAVE_BTN);
        // Shows the stored volume each time the alert is set up, so an unsaved slider change is
        // dropped when the popup is reopened.
        m_view.Slider.Value = Model.Volume;
    }

    protected override void BindAdditionalButtons()
    {
        m_view.CancelButton.SetValueChangedDelegate(OnSaveClicked);
    }

    protected virtual void OnSaveClicked(IUIObject o)
    {
        Model.AdjustVolumeAndSave(m_audioSource, m_view.Slider.Value);
        Close();
    }
}

/// <summary>
/// Modal view that adds a slider to the standard alert popup view.
/// </summary>
public class VolumeControlsView : MBModalAlertPopupView
{
    public UISlider m_slider;
    public UISlider Slider
    {
        get
        {
            // Starts the slider on first access if its own Start has not run yet, so SetupAlert
            // can set Value right after the popup is created; a null slider is returned as is.
            if (m_slider != null)
            {
                if (!m_slider.Started)
                {
                    m_slider.Start();
                }
            }
            return m_slider;
        }
    }
}
