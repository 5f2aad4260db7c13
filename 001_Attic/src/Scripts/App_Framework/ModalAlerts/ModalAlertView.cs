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
