public interface MySilverStarsModel
    : LoadableModel, MyCurrencyModel, CoLoadableModel, Model
{
}
