public interface CyneVikPresenter {
    void InitWith(CyneVikModel model, LoadingIndicatorFacade loadingIndicator);

    void Redraw();

    void Unbind();
}
