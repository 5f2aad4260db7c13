public interface CyneVikCustView : View {
	CyneVikCustPresenter CustomizationPresenter { get; }
}
