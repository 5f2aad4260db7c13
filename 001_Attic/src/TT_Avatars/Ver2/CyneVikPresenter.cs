/// <summary>
/// Shows the avatar of a CyneVikModel, and keeps it up to date with the
/// model's config until unbound.
/// </summary>
public interface CyneVikPresenter {
    void InitWith(CyneVikModel model, LoadingIndicatorFacade loadingIndicator);

    void Redraw();

    void Unbind();
}
