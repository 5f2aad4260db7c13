/// <summary>
/// Unity view whose Presenter getter adds and registers a CyneVikMonoCustPresenter component when
/// the base has none. CustomizationPresenter fetches it through GetPresenter.
/// </summary>
public class CyneVikMonoCustView : MBView, CyneVikCustView {

	public CyneVikCustPresenter CustomizationPresenter {
		get {
			return GetPresenter<CyneVikCustPresenter>();
		}
	}

	override public Presenter Presenter {
		get {
			Presenter presenter = base.Presenter;
			if (presenter == null) {
				presenter = (Presenter)gameObject.AddComponent(typeof(CyneVikMonoCustPresenter));
				SetPresenter(presenter);
			}
			return presenter;
		}
	}
}
