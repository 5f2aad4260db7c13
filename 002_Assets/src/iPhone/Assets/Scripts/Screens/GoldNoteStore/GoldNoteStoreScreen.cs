/// <summary>
/// Single shared Place instance for the gold note store, identified by its name.
/// </summary>
public class GoldNoteStoreScreen : Place {
	public static readonly GoldNoteStoreScreen PLACE = new GoldNoteStoreScreen();
	protected GoldNoteStoreScreen() : base("gold_note_store") {}
}
