public interface CyneVikClosetPresenter : Presenter
{
    void InitWith(CyneVikClosetModel model);
}
