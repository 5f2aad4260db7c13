public interface CyneVikCustPresenter {
	void InitWith(CyneVikModel model);
}
