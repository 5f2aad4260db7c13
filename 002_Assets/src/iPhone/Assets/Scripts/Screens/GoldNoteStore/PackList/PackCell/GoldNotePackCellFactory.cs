/// <summary>
/// Cell view factory for gold note pack cells, adding nothing to its generic base.
/// </summary>
public class GoldNotePackCellFactory : GenericCellViewFactory<GoldNotePackCellView> {}
