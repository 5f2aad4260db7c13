public interface CyneVikClosetItemPresenter : GenericPresenter<CyneVikClosetItemModel, CyneVikClosetItemView>
{
}
