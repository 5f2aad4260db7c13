public interface CyneVikClosetSelectedItemPresenter : GenericPresenter<CyneVikClosetSelectedItemModel, CyneVikClosetSelectedItemView>
{
}
