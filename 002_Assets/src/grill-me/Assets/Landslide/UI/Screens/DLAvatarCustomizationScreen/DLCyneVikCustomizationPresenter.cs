/*
 * Runs the avatar customization screen. On setup it saves the avatar camera's pose and moves the
 * camera to the closeup transform. On load it starts the customization presenter found on the same
 * object with the avatar model. On unbind it stops that presenter and puts the camera back.
 */
using QuameVio.GenericUI.Presenters;
using UnityEngine;

public class DLCyneVikCustomizationPresenter : SongMgmtScreenPresenter<CyneVikModel, DLCyneVikCustomizationView>
{
    private CyneVikMonoCustPresenter m_avatarCustPresenter;

    private Vector3 m_saveCamPos;
    private Quaternion m_saveCamRot;

    public override CyneVikModel Model
    {
        get
        {
            // Fetched from the service locator on every access rather than cached.
            return ServiceLocator.Get.GetService<CyneVikModel>();
        }
    }

    public override Place Place
    {
        get
        {
            return DLAvatarCustomizationScreen.PLACE;
        }
    }
    
    protected override int ScreenPanelIndex
    {
        get
        {
            return 187656;
        }
    }

    protected override void ScreenGoSetup()
    {
        // ScreenUnbind restores this saved pose, so setup must run before unbind for the camera to
        // return to where it was.
        m_saveCamPos = View.AvatarCamera.transform.position;
        m_saveCamRot = View.AvatarCamera.transform.rotation;

        View.AvatarCamera.transform.position = View.CameraCloseupTransform.position;
        View.AvatarCamera.transform.rotation = View.CameraCloseupTransform.rotation;
    }
    
    protected override void ScreenGoLoaded ()
    {
        GetAvatarPresenter().InitWith(Model);
    }
    
    protected override void ScreenBind()
    {}
    
    protected override void ScreenUnbind()
    {
        GetAvatarPresenter().Unbind();

        View.AvatarCamera.transform.position = m_saveCamPos;
        View.AvatarCamera.transform.rotation = m_saveCamRot;
    }

    protected override bool DisplaysLogo
    {
        get
        {
            return false;
        }
    }
    
    #region Private methods
    private CyneVikMonoCustPresenter GetAvatarPresenter()
    {
        if (m_avatarCustPresenter == null)
        {
            // Found once on the same GameObject and then cached.
            m_avatarCustPresenter = GetComponent(typeof(CyneVikMonoCustPresenter)) as CyneVikMonoCustPresenter;
        }

        return m_avatarCustPresenter;
    }
    #endregion
}
