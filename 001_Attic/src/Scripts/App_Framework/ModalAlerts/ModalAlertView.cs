/// <summary>
/// The scene's holder of the popups' presenter: its Presenter is
/// the ModalAlertPresenter on the same GameObject, added when
/// there is none.
/// </summary>
public class ModalAlertView : MBView
{
	public override Presenter Presenter
	{
		get{
			Presenter p = base.Presenter;
			if(p == null){
				p = gameObject.AddComponent<ModalAlertPresenter>();
				SetPresenter(p);
			}
			return p;
		}
	}
}
