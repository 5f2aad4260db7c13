/// <summary>
/// Cell view factory specialised to the full-cell ad view, TWFullCellAdCellView.
/// </summary>
public class TWFullCellAdCellFactory : GenericCellViewFactory<TWFullCellAdCellView> {
}
