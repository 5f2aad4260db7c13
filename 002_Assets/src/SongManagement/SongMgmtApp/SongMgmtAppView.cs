/// <summary>
/// Holds the modal alert view used by the song management app presenter.
/// </summary>
public class SongMgmtAppView : MBView
{
    public ModalAlertView m_modalAlertView;

    public ModalAlertView ModalAlertView
    {
        get { return m_modalAlertView; }
    }

    public override void Reset()
    {
    }
}
